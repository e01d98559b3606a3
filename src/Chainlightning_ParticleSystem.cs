/*
 * Sets up a particle system whose effects each emit one stationary lightning sprite, blended
 * additively, that lives for a fraction of a second.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Chainlightning_ParticleSystem : ParticleSystem
    {
        public Chainlightning_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects) { }

        protected override void InitializeConstants() {
            textureFilename = "particles//lightning";

            // Zero initial speed and zero acceleration keep each particle where it was spawned.
            minInitialSpeed = 0f;
            maxInitialSpeed = 0f;

            minAcceleration = 0f;
            maxAcceleration = 0f;

            minLifetime = .1f;
            maxLifetime = .2f;

            minScale = 0.6f;
            maxScale = 0.6f;

            minNumParticles = 1;
            maxNumParticles = 1;

            // A rotation speed between minus and plus a quarter pi lets each sprite turn either
            // way.
            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            blendState = BlendState.Additive;
            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner) {
            base.InitializeParticle(p, where, owner);
            // Lifetime is set after the base call, so every particle lives 0.2 seconds whatever
            // the 0.1 to 0.2 range gives.
            p.Lifetime = .2f;
        }
    }
}
