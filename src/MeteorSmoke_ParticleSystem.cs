/*
 * Sets up meteor smoke particles. InitializeConstants fills the ParticleSystem range fields and
 * settings, and InitializeParticle draws one random value per range and passes them, with a
 * shifted emission point, to Particle.Initialize.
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
    /// Smoke plume for a meteor.
    /// </summary>
    public class MeteorSmoke_ParticleSystem : ParticleSystem
    {
        public MeteorSmoke_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects) { }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_smoke";


            // The narrow speed range of 10 to 12 and the lifetime of 0.5 to 0.9 s keep the trail
            // short and close to the emission point.
            minInitialSpeed = 10;
            maxInitialSpeed = 12;

            // The negative acceleration is scaled by the same direction as the velocity in
            // InitializeParticle, so it acts against the motion.
            minAcceleration = -10;
            maxAcceleration = -20;

            minLifetime = .5f;
            maxLifetime = .9f;

            minScale = 1.0f;
            maxScale = 2.0f;

            minNumParticles = 1;
            maxNumParticles = 2;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // Additive blending brightens overlapping particles, unlike the alpha blending of the
            // fireball smoke.
            blendState = BlendState.Additive;

            DrawOrder = 100;

        }


        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            // The bounds are 2.8·π/2 and 3.2·π/2, that is 1.4π to 1.6π: a span of 0.2π centred on
            // 1.5π.
            Vector2 direction = PickRandomDirectionArc(MathHelper.PiOver2 *
                2.8f, MathHelper.PiOver2 * 3.2f);

            float velocity = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            where.Y += 15;

            where.X += 40;

            // ...and initialize them.
            p.Initialize(where, velocity * direction, acceleration * direction,
                lifetime, scale, rotationSpeed, owner);
        }
    }

}
