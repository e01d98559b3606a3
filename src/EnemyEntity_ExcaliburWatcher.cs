/*
 * Defines an invisible, invulnerable, non-collidable entity that watches a list of
 * ExcaliburLanvoro entities by summing their health each update. When the total falls to 10 times
 * their count, it flashes the screen white, rumbles each active player's controller and tells
 * every watched entity to start dying, all once. In a later update, once the total reaches zero,
 * it removes itself and the watched entities and ends the level.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace DvS {
    public class EnemyEntity_ExcaliburWatcher : EnemyEntity {
        /// <summary>
        /// Guards the one-time flash, rumble and dying call.
        /// </summary>
        private bool deathFlip;
        /// <summary>
        /// Guards the removal and EndLevel so they happen only once.
        /// </summary>
        private bool secondFlip;
        public List<ExcaliburLanvoro> theMcgees = new List<ExcaliburLanvoro>();

        public EnemyEntity_ExcaliburWatcher() {
            this.scale = 0;
            this.Location = Vector2.Zero;
            this.Invulnerable = true;
            this.Collidable = false;
        }

        public override void Update(GameTime gameTime) {
            float howMuchLeft = 0f;

            for (int i = 0; i < theMcgees.Count(); i++) {
                howMuchLeft += theMcgees[i].health;
            }

            // With three entities at 15, 10 and 2 health, 27 is at most 30, so this triggers; an
            // empty list gives 0 at most 0 and triggers at once.
            if (howMuchLeft <= 10 * theMcgees.Count()) {
                if (!deathFlip) {
                    deathFlip = true;
                    Camera.flash(5000, Color.White, true, true);
                    for (int i = 0; i != GameManager.Players.Count; i++) {
                        if (GameManager.Players[i].Active)
                            GameManager.Players[i].controller.Rumble(0.4f, 0.4f, 5);
                    }
                    for (int i = 0; i < theMcgees.Count(); i++) {
                        theMcgees[i].OkStartDieing();
                    }
                }

                else {
                    if (howMuchLeft <= 0f && !secondFlip) {
                        secondFlip = true;
                        EntityManager.Remove(this);
                        for (int i = 0; i < theMcgees.Count(); i++) {
                            EntityManager.Remove(theMcgees[i]);
                        }
                        GameManager.EndLevel();
                    }
                }
            }
        }

        public override void Draw(GameTime gameTime) { }
    }
}
