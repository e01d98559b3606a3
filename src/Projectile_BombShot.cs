/*
 * A bomb projectile that flies until it is hit or its 1 s timer runs out, then stops and explodes
 * as a growing circle. Each exploding frame hits every enemy inside the radius, adding one to the
 * owner's score per enemy, then grows the radius by a hundredth of the limit. The bomb removes
 * itself once the radius reaches the limit.
 */
#region Using Statements
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace DvS
{
    public class Projectile_BombShot : ProjectileEntity
    {
        public Projectile_BombShot(Player owner, Vector2 location, float direction, float speed) : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_BombShot");
        }

        public Projectile_BombShot(Player owner, Vector2 location, float direction, float speed, float radiusLimit) : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_BombShot");
            radiuslimit = radiusLimit;
        }

        private Entity Target;
        private bool isExploding;
        private bool isHeldDown;


        public double ExplosionCooldown = 1;
        private float radius = 50;
        /// <summary>
        /// The radius starts at 50, the same as this default limit, so with the short constructor
        /// the explosion lasts one frame: 50 + 0.5 passes 50 at once.
        /// </summary>
        private float radiuslimit = 50;


        public override void OnHit()
        {
            // Speed is zeroed only on the first hit; later calls just keep isExploding set.
            if (!isExploding)
                Speed = 0;
            isExploding = true;
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            ExplosionCooldown -= gameTime.ElapsedGameTime.TotalSeconds;
            if (ExplosionCooldown <= 0)
                OnHit();

            if (isExploding)
            {
                foreach (EnemyEntity enemy in EntityManager.Enemies)
                {
                    float distance = Maths.distance(enemy.Location, Location);
                    if (distance < radius)
                    {
                        Target = enemy;
                        Owner.Score++;
                        Target.OnHit();
                    }
                }

                // With a limit of 200, the radius grows by 2 per frame, from 50 to 200 in 75
                // frames.
                radius += radiuslimit / 100;

                if (radius >= radiuslimit)
                     EntityManager.Remove(this);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Nothing is drawn once exploding, so only the damage circle acts.
            if (!isExploding)
                AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Color.White, 1, Direction / (float)(Math.PI * 2) + 0.25f);
        }
    }
}
