using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// This particleSystem acts as a visual effect for a player's dragon's prjectile being overcharged.
    /// </summary>
    public class PlasmaBall_ParticleSystem : ParticleSystem
    {
        #region Constructor(s)
        /// <summary>
        /// Constructor, nothing much else to say
        /// </summary>
        /// <param name="game"></param>
        /// <param name="howManyEffects"></param>
        public PlasmaBall_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
            
        }
        #endregion

        #region Protected Functions
        /// <summary>
        /// Set the values of our class parameters
        /// </summary>
        protected override void InitializeConstants()
        {
            // The same particles// content path convention as the smoke system.
            this.textureFilename = "particles//lightning";

            // Slower than the smoke, 10 to 20, and shorter-lived, 0.5 to 0.6.
            this.minInitialSpeed = 10;
            this.maxInitialSpeed = 20;

            this.minAcceleration = 0.0f;
            this.maxAcceleration = 0.0f;

            this.minLifetime = 0.5f;
            this.maxLifetime = 0.6f;

            this.minScale = 1.0f;
            this.maxScale = 2.0f;

            // Each effect emits 5 to 10 particles.
            this.minNumParticles = 5;
            this.maxNumParticles = 10;

            this.minRotationSpeed = -MathHelper.PiOver4;
            this.maxRotationSpeed = MathHelper.PiOver4;

            // Use additive blending, so we don't have to worry about order.
            this.blendState = BlendState.Additive;

            // Same DrawOrder as the smoke systems, so relative order among them is not set by this
            // value.
            this.DrawOrder = 200;
        }
        /// <summary>
        /// Initializes a particle for this plasma ball particle system.
        /// </summary>
        /// <param name="p">The particle to initialize</param>
        /// <param name="where">Position that we set it on spawn</param>
        /// <param name="owner"></param>
        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            // The base call sets the position and velocity that the deceleration below depends on.
            base.InitializeParticle(p, where, owner);

            // Lifetime must be set before Acceleration, because the next line divides by it.
            p.Lifetime = Maths.RandomBetween(this.minLifetime, this.maxLifetime);
            // With acceleration equal to -velocity divided by lifetime, the particle stops exactly
            // when it expires. For example, velocity 15 and lifetime 0.5 give an acceleration of
            // -30.
            p.Acceleration = -p.Velocity / p.Lifetime;
        }
        #endregion
    }
}
