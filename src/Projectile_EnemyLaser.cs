/*
 * Draws an enemy laser as one sprite stretched out from its firing entity's firing point, and
 * works out the beam's far end again on every frame from the aim direction. A player avatar that
 * overlaps the beam loses health in step with frame time and cuts the beam short at itself. When
 * the lifetime runs out, the projectile removes itself through OnHit. Update has to run before
 * Draw, because Draw reads the stretch that Update leaves behind.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DvS
{
    public class Projectile_EnemyLaser : ProjectileEntity
    {
        /// <summary>
        /// The beam is anchored to this entity and follows it. In Update it also marks that no
        /// avatar was hit.
        /// </summary>
        Entity Target;
        float stretch = 5000;
        bool isGone = false;
        int Number;
        Vector2 aimDirection;
        public Projectile_EnemyLaser(Entity target, Vector2 direction, int num, double lifeTime)
            : base(target.FiringLocation, 0, 0)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_Laser");
            Target = target;
            Number = num;
            aimDirection = direction;
            this.timeToDisappear = lifeTime;
        }
        public override void OnHit()
        {
            EntityManager.Remove(this);
        }
        public double timeToDisappear = 0.500;
        public override void Update(GameTime gameTime)
        {
            stretch = 5000;

            base.Update(gameTime);
            timeToDisappear-=gameTime.ElapsedGameTime.TotalSeconds;
            if (timeToDisappear <= 0)
            {
                isGone = true;
                OnHit();
            }
            Vector2 NewLocation = new Vector2(0,0);

            // Only unit axis directions are handled, and any other direction leaves NewLocation at
            // the origin. Number moves the beam sideways by Number minus 4 pixels.
            if (aimDirection.X ==1)
                NewLocation = new Vector2(Target.FiringLocation.X + stretch, Target.Location.Y-4 + Number);
            else if (aimDirection.X == -1)
                NewLocation = new Vector2(Target.FiringLocation.X - stretch, Target.Location.Y - 4 + Number);
            else if (aimDirection.Y == 1)
                NewLocation = new Vector2(Target.FiringLocation.X - 4 + Number, Target.Location.Y + stretch);
            else if (aimDirection.Y == -1)
                NewLocation = new Vector2(Target.FiringLocation.X - 4 + Number, Target.Location.Y - stretch);
            Entity hitPlayer = Target;
            float hitHeight = -1;
            // The avatar kept is the last overlapping one in the list, which may not be the
            // nearest.
            foreach (Entity avatar in EntityManager.PlayerAvatars)
            {
                if (avatar.Location.Y < NewLocation.Y && avatar.Location.Y + GameManager._Sprites[avatar.AnimationFlyWeight.SpriteName].Height > Target.FiringLocation.Y &&
                   avatar.Location.X <= NewLocation.X && avatar.Location.X + GameManager._Sprites[avatar.AnimationFlyWeight.SpriteName].Width >= NewLocation.X)
                {
                    hitPlayer = avatar;
                    hitHeight = avatar.Location.Y;
                }
            }
            if (hitPlayer != Target)
            {

                hitPlayer.health -= 0.825f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                // This cuts the beam to end at the hit sprite's bottom plus 10. For example,
                // NewLocation.Y 5100 and an avatar at Y 300 with height 40 give 5100 - 300 - 40 +
                // 10 = 4770.
                stretch = NewLocation.Y - hitHeight - GameManager._Sprites[hitPlayer.AnimationFlyWeight.SpriteName].Height + 10;
                if (stretch < 1)
                    stretch = 1;
                if (hitPlayer.health <= 0)
                    hitPlayer.OnHit(gameTime,Owner);
            }
            Location = new Vector2(Target.FiringLocation.X - 4 + Number, NewLocation.Y + stretch);
        }
        public override void Draw(GameTime gameTime)
        {
            // The Y scale of stretch sets how long the beam is drawn.
            AnimationFlyWeight.DrawStretched(gameTime, Location, SpriteEffects.None, 1, Color.White, 1, new Vector2(1, stretch), false);
        }
    }
}
