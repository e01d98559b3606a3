/*
 * Configures a particle system that emits one stationary particle per effect: zero speed and
 * acceleration, lifetime .1 to .2, scale .8 to .9, slow random spin, additive blending and draw
 * order 200.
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
    public class LaserPulse_ParticleSystem : ParticleSystem
    {
        public LaserPulse_ParticleSystem(Game1 game, int howManyEffects) : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//charge_particles";

            minInitialSpeed = 0;
            maxInitialSpeed = 0;
            minAcceleration = 0;
            maxAcceleration = 0;
            minLifetime = .1f;
            maxLifetime = .2f;
            minScale = .8f;
            maxScale = .9f;

            minNumParticles = 1;
            maxNumParticles = 1;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            blendState = BlendState.Additive;
            DrawOrder = 200;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            // Only the base setup runs, and with speed and acceleration at zero the particle stays
            // where it was emitted and just spins.
            base.InitializeParticle(p, where, owner);
        }
    }
}
