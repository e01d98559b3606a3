/*
 * Particle effect that emits a single particle per effect with a one-second lifetime and half
 * scale, drawn with additive blending at draw order 200. Each particle's direction runs from the
 * owner's avatar centre toward the spawn point, turned by a random angle, then reversed.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class ChargeLightOnce_ParticleSystem : ParticleSystem
    {
        public ChargeLightOnce_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {

        }
        /// <summary>
        /// Every min/max pair except rotation speed is set equal.
        /// </summary>
        protected override void InitializeConstants()
        {
            textureFilename = "particles//air";
            
            minInitialSpeed = 0;
            maxInitialSpeed = 0;

            minAcceleration = 0f;
            maxAcceleration = 0f;

            minLifetime = 1.0f;
            maxLifetime = 1.0f;

            minScale = 0.5f;
            maxScale = 0.5f;

            minNumParticles = 1;
            maxNumParticles = 1;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            blendState = BlendState.Additive;
            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            base.InitializeParticle(p, where, owner);
           
            // The particles stop accelerating before they fade, instead of just
            // disappearing. We control this by adjusting the acceleration.
            p.Acceleration = -p.Velocity / p.Lifetime;
            Vector2 velocity;
            velocity = new Vector2();
            // Direction from the centre of the owner's avatar sprite, Location plus SpriteMiddle,
            // to the spawn point, scaled to length 1. This needs owner and its Avatar to be
            // non-null.
            velocity = where - (owner.Avatar.Location + owner.Avatar.AnimationFlyWeight.SpriteMiddle);
            velocity.Normalize();

            // NextDouble in [0, 1) maps to an angle in [-π/2, π/2), so the direction turns up to
            // 90 degrees either way; for example, 0.5 gives no turn.
            float rotation = (float)(Maths.random.NextDouble() * Math.PI - Math.PI / 2);
            velocity = Vector2.Transform(velocity, Matrix.CreateRotationZ(rotation));

            where.Y = where.Y + 50;
            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            // The velocity uses the reversed direction, pointing back toward the avatar. The speed
            // and acceleration bounds set in InitializeConstants are all 0.
            p.Initialize(where, speed * -velocity, acceleration * velocity,
                lifetime, scale, rotationSpeed, owner);
        }
    }
}
