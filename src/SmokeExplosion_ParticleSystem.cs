using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class SmokeExplosion_ParticleSystem : ParticleSystem
    {
        public SmokeExplosion_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_smoke";

            // Speeds are in units per second; each puff starts between 50 and 100.
            minInitialSpeed = 50;
            maxInitialSpeed = 100;

            minAcceleration = 0.0f;
            maxAcceleration = 0.0f;

            minLifetime = 0.8f;
            maxLifetime = 1.5f;

            minScale = 1.0f;
            maxScale = 1.9f;

            // Exactly two puffs are spawned per effect.
            minNumParticles = 2;
            maxNumParticles = 2;

            minRotationSpeed =(float) Math.PI / -4;
            maxRotationSpeed = (float)Math.PI / 4;

            // Additive blending brightens overlapping smoke rather than covering what lies
            // beneath.
            blendState = BlendState.Additive;
            DrawOrder = 200;
        }

        /// <summary>
        /// The acceleration line runs after Initialize, so it uses the velocity and lifetime set
        /// there.
        /// </summary>
        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            base.InitializeParticle(p, where, owner);

            // Get a direction vector for the new particle: a unit vector
            // with random direction
            Vector2 dir = new Vector2(1, 0);
            // The vector is already unit length, so normalising leaves it unchanged.
            dir.Normalize();

            // Rotate this vector by a random angle, so the particle
            // moves off in any direction
            float rotation = (float)(Maths.random.NextDouble() * 2.0 * Math.PI);
            // Rotating the unit vector by a random angle in 0 to 2π scatters puffs in every
            // direction.
            dir = Vector2.Transform(dir, Matrix.CreateRotationZ(rotation));

            // Pick some random values for our particle
            float velocity = Maths.RandomBetween(minInitialSpeed,
                maxInitialSpeed);
            // Min and max acceleration are both 0, so this always yields 0; the smoke's own
            // acceleration is set after Initialize.
            float acceleration = Maths.RandomBetween(minAcceleration,
                maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed,
                maxRotationSpeed);

            // Then initialize it with those random values. Initialize will
            // take care of making sure there aren't any special cases
            // that we didn't handle randomly.
            p.Initialize(
                where, velocity * dir, acceleration * dir,
                lifetime, scale, rotationSpeed, owner);

            //use a different acceleration for the smoke

            p.Acceleration = -p.Velocity / p.Lifetime;
        }
    }
}
