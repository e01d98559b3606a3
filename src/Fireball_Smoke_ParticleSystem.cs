/*
 * Sets up fireball smoke particles. InitializeConstants fills the ParticleSystem range fields and
 * settings, and InitializeParticle draws a random value from each range and hands them to
 * Particle.Initialize at the emission point.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace DvS
{
    /// <summary>
    /// Smoke plume for a fireball.
    /// </summary>
    public class Fireball_Smoke_ParticleSystem : ParticleSystem
    {
        public Fireball_Smoke_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects) { }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_smoke";

            minInitialSpeed = 5;
            maxInitialSpeed = 100;

            // Acceleration is negative and is multiplied by the same direction vector as the
            // velocity in InitializeParticle, so it points against the motion and slows each
            // particle.
            minAcceleration = -100;
            maxAcceleration = -110;

            minLifetime = 0.2f;
            maxLifetime = 0.4f;

            minScale = 1.0f;
            maxScale = 2.0f;

            minNumParticles = 1;
            maxNumParticles = 2;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // Alpha blending here, whereas the meteor smoke uses the same texture with additive
            // blending.
            blendState = BlendState.AlphaBlend;

            DrawOrder = 100;

        }


        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            // The arc bounds are 3π/2 and 5π/2. That is a span of π centred on 2π, which is the
            // same direction as angle 0.
            Vector2 direction = PickRandomDirectionArc(MathHelper.PiOver2 * 3,
                MathHelper.PiOver2 * 5.0f);

            float velocity = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            // ...and initialize them.
            p.Initialize(where, velocity * direction, acceleration * direction,
                lifetime, scale, rotationSpeed, owner);
        }
    }

}
