/*
 * Configures two small, short-lived fireball particles per effect, moving 10 to 100 units per
 * second for 0.1 to 0.2 s. Placement and velocity are left to the base ParticleSystem.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;





namespace DvS
{
    public class Fireball_Explosion_ParticleSystem : ParticleSystem
    {
        public Fireball_Explosion_ParticleSystem(Game1 game, int howManyEffects) : base(game, howManyEffects) { }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_explosion";

            minInitialSpeed = 10;
            maxInitialSpeed = 100;

            minAcceleration = 0;
            maxAcceleration = 0;

            minLifetime = 0.1f;
            maxLifetime = 0.2f;

            minScale = 0.3f;
            maxScale = 1.0f;

            minNumParticles = 2;
            maxNumParticles = 2;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // additive blending is very good at creating fiery effects
            blendState = BlendState.Additive;

            //draw on top of everything
            base.DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            base.InitializeParticle(p, where, owner);
            // Braking acceleration that brings the velocity to zero at end of life: 100 units per
            // second over 0.2 s gives -500.
            p.Acceleration = -p.Velocity / p.Lifetime;

        }

    }

}
