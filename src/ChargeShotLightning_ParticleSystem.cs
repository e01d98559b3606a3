/*
 * Configures a particle effect that places one lightning particle per effect. Each has zero speed
 * and acceleration, a fixed 0.7 s lifetime, scale 1.3 and a random spin between -π/4 and π/4,
 * drawn additively at draw order 200. InitializeParticle aims it away from the owner's avatar
 * centre, turned by a random angle, and lowers it by 40 units.
 */
using System;




using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;





namespace DvS
{
    public class ChargeShotLightning_ParticleSystem : ParticleSystem
    {
        public ChargeShotLightning_ParticleSystem(Game1 game, int howManyEffects) : base(game, howManyEffects) { }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//ChargeShotLightning";

            minInitialSpeed = 0;
            maxInitialSpeed = 0;

            minAcceleration = 0;
            maxAcceleration = 0;

            minLifetime = 0.7f;
            maxLifetime = 0.7f;

            minScale = 1.3f;
            maxScale = 1.3f;

            minNumParticles = 1;
            maxNumParticles = 1;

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


            Vector2 direction = new Vector2();
            // Points from the owner's avatar centre to the spawn point; the random angle below
            // turns it by up to ±π/2.
            direction = where - (owner.Avatar.Location + owner.Avatar.AnimationFlyWeight.SpriteMiddle);

            direction.Normalize();

            float angle = (float)(Maths.random.NextDouble() * (MathHelper.Pi) - (MathHelper.PiOver2));

               direction = Vector2.Transform(direction, Matrix.CreateRotationZ(angle));
            where.Y += 40;


            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            // With both speed ranges at 0, the velocity and acceleration passed here are zero, so
            // the computed direction only matters if those ranges change.
            p.Initialize(
                where, speed * -direction,
                acceleration * direction,
                lifetime, scale, rotationSpeed,owner);
        }

    }

}
