/*
 * Configures a burst of 2 to 4 fireball particles per effect. They fly out from the spawn point in
 * uniformly random directions at 100 to 150 units per second, live 0.3 to 0.5 s, scale from 1.0 to
 * 1.9 and are drawn additively at draw order 200.
 */
using System;




using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;





namespace DvS
{
    public class FireExplosion_ParticleSystem : ParticleSystem
    {
        public FireExplosion_ParticleSystem(Game1 game, int howManyEffects) : base(game, howManyEffects) { }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_explosion";

            minInitialSpeed = 100;
            maxInitialSpeed = 150;

            minAcceleration = 0;
            maxAcceleration = 0;

            minLifetime = 0.3f;
            maxLifetime = 0.5f;

            minScale = 1.0f;
            maxScale = 1.9f;

            minNumParticles = 2;
            maxNumParticles = 4;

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
            // -Velocity / Lifetime is the constant acceleration that would stop the base-assigned
            // velocity exactly at end of life; for example, 120 over 0.4 s gives -300.
            p.Acceleration = -p.Velocity / p.Lifetime;


            Vector2 direction = new Vector2(1, 0);
            direction.Normalize();

            // An angle in [0, 2π) rotates the unit x vector to a uniformly random heading.
            float angle = (float)(Maths.random.NextDouble() * MathHelper.TwoPi);

            direction = Vector2.Transform(direction, Matrix.CreateRotationZ(angle));


            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            p.Initialize(
                where, speed * direction,
                acceleration * direction,
                lifetime, scale, rotationSpeed,owner);
        }

    }

}
