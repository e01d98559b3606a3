/*
 * Configures a flame particle effect that emits one additively blended particle per effect and
 * aims it using the owner's avatar. InitializeParticle finds the unit vector from the avatar's
 * centre (Location plus SpriteMiddle) to the spawn point. It then picks speed, acceleration,
 * lifetime, scale and spin from the ranges that InitializeConstants sets.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Flamethrower_ParticleSystem:ParticleSystem
    {
        public Flamethrower_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_explosion";

            minInitialSpeed = 500;
            maxInitialSpeed = 520;

            minAcceleration = -10;
            maxAcceleration = -20;

            minLifetime = 0.5f;
            maxLifetime = 0.6f;

            minScale = 1.5f;
            maxScale = 2.5f;

            minNumParticles = 1;
            maxNumParticles = 1;


            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // Additive blending sums the colours, so flames brighten where they overlap.
            blendState = BlendState.Additive;

            DrawOrder = 100;

            
        }
        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            // Get the direction from the owner's avatar to the spawn point.
            Vector2 direction = new Vector2();

            // Owner must be non-null and have an avatar; if where equals the avatar centre, this
            // vector is zero and normalizing it yields NaN components.
            direction = where - (owner.Avatar.Location + owner.Avatar.AnimationFlyWeight.SpriteMiddle);
            direction.Normalize();
        
            // A lot of other properties are also randomized
            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            // Speed times -direction sends the particle from the spawn point back toward the
            // avatar. Because acceleration is negative, acceleration times direction points the
            // same way, so the particle speeds up as it travels.
            float acceleration = Maths.RandomBetween(minAcceleration,
                maxAcceleration);

            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);


            // Finally, call the initialize method on the Particle, so it can
            // set its own properties appropriately.
            p.Initialize(where,
                         speed * -direction,
                         acceleration * direction,
                         lifetime,
                         scale,
                         rotationSpeed,
                         owner);

        }
    }
}
