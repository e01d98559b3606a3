/*
 * Configures a particle system that spawns a single additive, slowly spinning charge-shot sprite
 * per effect and aims it relative to the owner's sprite center. InitializeConstants fixes the
 * ranges that particles draw from, and InitializeParticle builds each particle's position,
 * direction and motion from those ranges.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class ChargeEffect_ParticleSystem : ParticleSystem
    {
        public ChargeEffect_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//ChargeShot";

            // Speed and acceleration ranges are both zero, so the direction computed per particle
            // scales to a zero vector and the sprite stays where it spawns.
            minInitialSpeed = 0;
            maxInitialSpeed = 0;
            minAcceleration = 0;
            maxAcceleration = 0f;
            minLifetime = .7f;
            maxLifetime = .7f;

            minScale = 1.3f;
            maxScale = 1.3f;

            minNumParticles = 1;
            maxNumParticles = 1;

            // Spin is drawn between -π/4 and π/4 radians, about 45 degrees either way.
            minRotationSpeed = -1 * (float)Math.PI / 4.0f;
            maxRotationSpeed = (float)Math.PI / 4.0f;

            blendState = BlendState.Additive;
            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            base.InitializeParticle(p, where, owner);
            p.Acceleration = -1 * p.Velocity / p.Lifetime;
            Vector2 direction = new Vector2();
            // Direction points from the owner's sprite center to the spawn point. It is then
            // turned by a random angle in [-π/2, π/2), so it can point anywhere in the half-plane
            // facing away from the avatar.
            direction = (where - (owner.Avatar.Location + owner.Avatar.AnimationFlyWeight.SpriteMiddle));
            direction.Normalize();
            float randomRotation = (float)(Maths.random.NextDouble() * Math.PI - Math.PI / 2f);
            direction = Vector2.Transform(direction, Matrix.CreateRotationZ(randomRotation));
            where.Y += 40;

            //randomize start conditions
            float thisSpeed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float thisAcceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float thisLifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float thisScale = Maths.RandomBetween(minScale, maxScale);

            float thisRotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);
            // The spawn point handed to Initialize has already been moved 40 pixels down. Velocity
            // uses the negated direction, while acceleration uses the direction as it is.
            p.Initialize(
                where, -thisSpeed * direction, thisAcceleration * direction, thisLifetime, thisScale, thisRotationSpeed, owner);
        }
    }
}
