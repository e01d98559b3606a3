using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// This particleSystem displays smoke drifting outward in a random direction.
    /// </summary>
    public class EnemySmoke_ParticleSystem : ParticleSystem
    {
        #region Constructor(s)
        /// <summary>
        /// Constructor, nothing much else to say
        /// </summary>
        /// <param name="game"></param>
        /// <param name="howManyEffects"></param>
        public EnemySmoke_ParticleSystem(Game1 game, int howManyEffects)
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
            // The particles// prefix is relative to the content root used by the base class.
            this.textureFilename = "particles//fireball_smoke";

            this.minInitialSpeed = 40;
            this.maxInitialSpeed = 50;

            // Both bounds are zero, so the acceleration passed to p.Initialize is always a zero
            // vector; InitializeParticle then sets the slowdown.
            this.minAcceleration = 0.0f;
            this.maxAcceleration = 0.0f;

            // Each puff lives between 0.9 and 1.2, and stays larger than most other effects at
            // scale 2.0 to 3.1.
            this.minLifetime = 0.9f;
            this.maxLifetime = 1.2f;

            this.minScale = 2.0f;
            this.maxScale = 3.1f;

            // Each effect emits 4 to 8 puffs.
            this.minNumParticles = 4;
            this.maxNumParticles = 8;

            // Spin of up to a quarter pi radians either way per unit of time.
            this.minRotationSpeed = -MathHelper.PiOver4;
            this.maxRotationSpeed = MathHelper.PiOver4;

            // NonPremultiplied suits a texture with straight alpha; unlike additive, overlapping
            // puffs depend on draw order.
            this.blendState = BlendState.NonPremultiplied;

            // In XNA, components with a higher DrawOrder draw later, so 200 puts the smoke over
            // lower-ordered components.
            this.DrawOrder = 200;
        }
        /// <summary>
        /// Initializes a particle for this enemy smoke particle system.
        /// </summary>
        /// <param name="p">The particle to initialize</param>
        /// <param name="where">Position that we set it on spawn</param>
        /// <param name="owner"></param>
        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            base.InitializeParticle(p, where, owner);

            // Compute a velocity by rotating our initial speed vector.
            Vector2 velocity = new Vector2(1, 0);
            velocity.Normalize();

            // Angle uniform in [0, 2*pi), so the smoke can drift in any direction.
            float rotation = (float)(Maths.random.NextDouble() * (Math.PI * 2));
            velocity = Vector2.Transform(velocity, Matrix.CreateRotationZ(rotation));

            // For example, speed 45 at angle 0 gives a velocity of (45, 0).
            float speed = Maths.RandomBetween(this.minInitialSpeed, this.maxInitialSpeed);
            float acceleration = Maths.RandomBetween(this.minAcceleration, this.maxAcceleration);
            float lifetime = Maths.RandomBetween(this.minLifetime, this.maxLifetime);
            float scale = Maths.RandomBetween(this.minScale, this.maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            p.Initialize(where, speed * velocity, acceleration * velocity, lifetime, scale, rotationSpeed, owner);
            // The particles stop accelerating before they fade, instead of just
            // disappearing. We control this by adjusting the acceleration, once Initialize
            // has set the velocity and lifetime it uses.
            p.Acceleration = -p.Velocity / p.Lifetime;
        }
        #endregion
    }
}
