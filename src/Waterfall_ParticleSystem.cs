/*
 * Configures 5 to 10 particles per effect, spread along a horizontal band and falling straight
 * down at 100 to 200 units per second. They carry a constant -10 acceleration along that
 * direction, live 0.8 to 1.1 s and are drawn additively.
 */
using System;




using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;





namespace DvS
{
    public class Waterfall_ParticleSystem : ParticleSystem
    {
        public Waterfall_ParticleSystem(Game1 game, int howManyEffects) : base(game, howManyEffects) { }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_explosion";

            minInitialSpeed = 100;
            maxInitialSpeed = 200;

            minAcceleration = -10;
            maxAcceleration = -10;

            minLifetime = 0.8f;
            maxLifetime = 1.1f;

            minScale = 0.7f;
            maxScale = 1.0f;

            minNumParticles = 5;
            maxNumParticles = 10;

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
            p.Acceleration = -p.Velocity / p.Lifetime;


            // (0,1) points down in screen coordinates, so every particle falls vertically.
            Vector2 direction = new Vector2(0,1);
            direction.Normalize();

            // x is uniform in [-640, 640) and y in [-5, 5). This position is built from random
            // offsets alone, so where reaches only the base call.
            Vector2 location = new Vector2(
                    (float)(Maths.random.NextDouble() * (1280) - (1280 / 2)),
                    (float)(Maths.random.NextDouble() * 10 - 5)
                );

            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            p.Initialize(
                location,
                speed * direction,
                acceleration * direction,
                lifetime, scale, rotationSpeed,owner);
        }

    }

}
