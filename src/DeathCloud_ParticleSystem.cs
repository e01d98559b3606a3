/*
 * Configures a smoke-burst particle effect for the ParticleSystem base class. InitializeConstants
 * fills the speed, lifetime, scale, count and spin ranges. InitializeParticle then launches each
 * particle at a random speed along a direction tilted around the +Y axis, and the particles are
 * drawn with alpha blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class DeathCloud_ParticleSystem : ParticleSystem
    {
        public DeathCloud_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_smoke";

            minInitialSpeed = 50;
            maxInitialSpeed = 100;

            minAcceleration = 0;
            // With acceleration fixed at zero, the acceleration vector handed to the particle is
            // zero, so each particle keeps its launch velocity for its whole life.
            maxAcceleration = 0;

            minLifetime = 0.7f;
            maxLifetime = 1f;

            minScale = 1.2f;
            maxScale = 1.7f;

            minNumParticles = 10;
            maxNumParticles = 10;


            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            blendState = BlendState.AlphaBlend;

            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            base.InitializeParticle(p, where, owner);

            // The acceleration should be in the opposite direction of the velocity.
            p.Acceleration = -p.Velocity / p.Lifetime;

            // Get the direction for the velocity
            Vector2 direction = new Vector2(0, 1);
            // Y stays 1 and X falls between -0.5 and 0.5, so the spread is at most atan(0.5),
            // about 26.6 degrees, either side of +Y.
            direction.X = Maths.RandomBetween(-0.5f, 0.5f);

            // Normalizing gives the direction unit length, so speed alone sets how fast the
            // particle moves.
            direction.Normalize();

            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);


            p.Initialize(where,
                speed * direction,
                acceleration * direction,
                lifetime,
                scale,
                rotationSpeed,
                owner);
        }
    }
}
