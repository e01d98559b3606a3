/*
 * Defines a wall enemy that shows the Zap animation and copies another enemy's path, speed,
 * acceleration and direction, so it starts out moving like that enemy.
 */
using Microsoft.Xna.Framework;

namespace DvS {
    public class Enemy_Wall : EnemyEntity {
        public Enemy_Wall(EnemyEntity dest, Vector2 loc) {
            Location = loc;
            // Assigns the same list reference, so changes to the source's path nodes also affect
            // this wall.
            this.PathingNodes = dest.PathingNodes;

            this.Speed = dest.Speed;
            this.Acceleration = dest.Acceleration;
            this.Direction = dest.Direction;

            this.AnimationFlyWeight = new AnimationFlyWeight("LWWall");
            this.AnimationFlyWeight.gotoAnim("Zap", false);
        }

        public override void Update(GameTime gameTime) {
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime) {
            base.Draw(gameTime);
        }
    }
}
