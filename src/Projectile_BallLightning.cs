/*
 * Defines a projectile fired at a fixed speed of 18.5 in a given direction that leaves
 * lightning-ball particles at its sprite centre on every update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_BallLightning : ProjectileEntity
    {
        public double timeToDisappear = 10;
        public Projectile_BallLightning(Player owner, Vector2 location, float dir)
            : base(owner, location)
        {
            Direction = dir;
            Speed = 18.5f;
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_LighthningBall");
            // Location is treated as the sprite's corner, so subtracting the sprite middle centres
            // the sprite on the given point; the update adds the middle back for the particles.
            Location = Location - AnimationFlyWeight.SpriteMiddle;
        }
        public override void Update(GameTime gameTime)
        {
                GameManager.LightningBall_ParticleSystem.AddParticles(this.Location + AnimationFlyWeight.SpriteMiddle);
            base.Update(gameTime);
        }

    }
}
