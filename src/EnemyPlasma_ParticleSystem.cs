/*
 * Configures a particle system for enemy plasma: two particles per effect, speeds of 10 to 100,
 * lifetimes of .1 to .2, additive blending and draw order 200. Each particle's acceleration is set
 * against its starting velocity so that it slows to a stop.
 */
#region Using Statements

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
    public class EnemyPlasma_ParticleSystem : ParticleSystem
    {
        public EnemyPlasma_ParticleSystem(Game1 game, int howManyEffects) : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//enemy_plasma";

            minInitialSpeed = 10;
            maxInitialSpeed = 100;
            minAcceleration = 0;
            maxAcceleration = 0;
            minLifetime = .1f;
            maxLifetime = .2f;
            minScale = .3f;
            maxScale = 1;

            minNumParticles = 2;
            maxNumParticles = 2;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            blendState = BlendState.Additive;
            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            base.InitializeParticle(p, where, owner);
            // Minus velocity over lifetime brings speed to zero just as the particle expires under
            // constant acceleration; e.g. velocity 50 with lifetime .1 gives acceleration -500,
            // and 50 - 500 × .1 = 0.
            p.Acceleration = -p.Velocity / p.Lifetime;
        }
    }
}
