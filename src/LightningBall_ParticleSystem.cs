/*
 * Configures a lightning ball particle system. Each effect emits 8 to 10 particles placed at
 * random angles on a ring of radius 10 around the emit point, with zero speed and acceleration,
 * lifetimes of .1 to .2, additive blending and draw order 200.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace DvS
{
    public class LightningBall_ParticleSystem : ParticleSystem
    {
        public LightningBall_ParticleSystem(Game1 game, int howManyEffects) : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//LightningShot";

            minInitialSpeed = 0;
            maxInitialSpeed = 0;
            minAcceleration = 0;
            maxAcceleration = 0;
            minLifetime = .1f;
            maxLifetime = .2f;
            minScale = .3f;
            maxScale = .5f;

            minNumParticles = 8;
            maxNumParticles = 10;

            minRotationSpeed = -MathHelper.PiOver2;
            maxRotationSpeed = MathHelper.PiOver2;

            blendState = BlendState.Additive;
            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            base.InitializeParticle(p, where, owner);
            p.Acceleration = -p.Velocity / p.Lifetime;

            // A unit x vector rotated by a random angle from 0 to 2π gives a random direction;
            // e.g. angle π/2 gives (0, 1), which places the particle 10 units along +y from where.
            Vector2 direction = new Vector2(1, 0);
            direction.Normalize();

            float angle = (float)(Maths.random.NextDouble() * Math.PI * 2.0f);
            direction = Vector2.Transform(direction, Matrix.CreateRotationZ(angle));
            where += direction * 10;

            // The final Initialize call sets the particle up from these fresh draws. Speed and
            // acceleration come from 0 to 0, so the particle holds its ring spot, and only
            // lifetime, scale and spin vary.
            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);

            float scale = Maths.RandomBetween(minScale, maxScale);

            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            p.Initialize(where, speed * direction, acceleration * direction, lifetime, scale, rotationSpeed, owner);
        }
    }
}
