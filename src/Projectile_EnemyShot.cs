/*
 * An enemy shot of speed 30 with a caller-chosen animation that emits enemy plasma particles on
 * every update.
 */
using System;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Projectile_EnemyShot : ProjectileEntity
    {
        private Entity Target;
        public double timeToDisappear = 10.0d;
        public Projectile_EnemyShot(Player owner, Vector2 location, String _AnimationFlyWeight, float dir)
            : base(owner, location)
        {
            // The two-argument base constructor set direction and speed to zero and made a pFire
            // animation, so each is replaced here.
            Direction = dir;
            Speed = 30f;
            AnimationFlyWeight = new AnimationFlyWeight(_AnimationFlyWeight);
            Location -= AnimationFlyWeight.SpriteMiddle;
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Adding SpriteMiddle back undoes the constructor's shift, so particles come from the
            // point the shot was spawned at.
            GameManager.EnemyPlasma_ParticleSystem.AddParticles(Location + AnimationFlyWeight.SpriteMiddle);
        }
    }
}
