/*
 * Defines a shot at a fixed speed of 18.5 whose animation name is passed in, fired in a given
 * direction, and leaving fireball explosion and smoke particles at its sprite centre after each
 * base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_StandardShot : ProjectileEntity
    {
        public double timeToDisappear = 10;
        public Projectile_StandardShot(Player owner, Vector2 location, string _AnimationFlyWeight, float dir)
            : base(owner, location)
        {
            Direction = dir;
            Speed = 18.5f;
            AnimationFlyWeight = new AnimationFlyWeight(_AnimationFlyWeight);
            // Centres the sprite on the given location; the particle calls add the middle back.
            Location = Location - AnimationFlyWeight.SpriteMiddle;
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            GameManager.Fireball_Explosion_ParticleSystem.AddParticles(Location + AnimationFlyWeight.SpriteMiddle);
            GameManager.Fireball_Smoke_ParticleSystem.AddParticles(Location + AnimationFlyWeight.SpriteMiddle);
        }
    }
}
