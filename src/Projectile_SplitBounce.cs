/*
 * Defines a spinning disc projectile that keeps a looping disc sound playing while it updates,
 * counts down a short cooldown, and leaves disc-shot particles at its location each time it is
 * drawn. Its hit handler reacts only when X is at or beyond 0 or 1280, where it stops the sound
 * and takes one from the inherited health.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_SplitBounce : ProjectileEntity
    {
        public bool returnNow;
        public bool returnCommanded;
        public bool isBeingHeld = true;
        public float Rotation;
        /// <summary>
        /// Counted down only while it is positive, so it can end slightly below zero.
        /// </summary>
        public float CooldownTimer = 0.014f;
        SoundEffect split;
        SoundEffectInstance splitInst;
        public float RotationSpeed = MathHelper.TwoPi;
        
        public Projectile_SplitBounce(Player owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_SplitBounce");
            Location = Location - AnimationFlyWeight.SpriteMiddle;
            split = GameManager._Content.Load<SoundEffect>("Sounds\\DISC_SHOT");
            splitInst = split.CreateInstance();
        }
        public override void Update(GameTime gameTime)
        {
            if (CooldownTimer > 0)
            {
                CooldownTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;                
            }
            // The sound restarts whenever it is stopped, so a sound stopped by a hit starts again
            // on the next update.
            if (splitInst.State == SoundState.Stopped)
            {
                splitInst.Volume = 0.2f;
                if (splitInst.IsLooped == false)
                {
                    splitInst.IsLooped = true;
                }
                splitInst.Play();
            }
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Microsoft.Xna.Framework.Color.White, 1, Rotation);
            Rotation += RotationSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Particles come from Draw, so their rate follows draw calls rather than updates.
            GameManager.DiskShot_ParticleSystem.AddParticles(Location);
        }
        public override void OnHit()
        {
            if (Location.X <= 0 || Location.X >= 1280)
            {
                splitInst.Stop();
                health -= 1;
            }
        }
    }
}
