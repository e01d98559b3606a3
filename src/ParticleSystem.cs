using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    /// <summary>
    /// Base of every particle effect. Each system is a game component that keeps a fixed pool of
    /// howManyEffects * maxNumParticles particles; AddParticles takes particles from the free ones,
    /// and a particle goes back to the free ones once its lifetime is over. Subclasses fill in the
    /// settings in InitializeConstants and may shape each particle in InitializeParticle.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        private Game1 game;
        private int howManyEffects;
        private Texture2D texture;
        private Vector2 origin;
        private Particle[] particles;
        private Queue<Particle> freeParticles;

        #region Settings set by InitializeConstants
        /// <summary>
        /// Content name of the particle texture, e.g. "particles//fireball_explosion".
        /// </summary>
        protected string textureFilename;

        /// <summary>
        /// How many particles one AddParticles call emits, both ends included.
        /// </summary>
        protected int minNumParticles;
        protected int maxNumParticles;

        /// <summary>
        /// Starting speed in pixels per second, along the particle's direction.
        /// </summary>
        protected float minInitialSpeed;
        protected float maxInitialSpeed;

        /// <summary>
        /// Acceleration in pixels per second squared, along the particle's direction.
        /// </summary>
        protected float minAcceleration;
        protected float maxAcceleration;

        /// <summary>
        /// Spin in radians per second.
        /// </summary>
        protected float minRotationSpeed;
        protected float maxRotationSpeed;

        /// <summary>
        /// Seconds a particle lives.
        /// </summary>
        protected float minLifetime;
        protected float maxLifetime;

        /// <summary>
        /// Size relative to the texture.
        /// </summary>
        protected float minScale;
        protected float maxScale;

        protected BlendState blendState;
        #endregion

        /// <summary>
        /// howManyEffects is how many AddParticles calls can be alive at once at the most
        /// particles each.
        /// </summary>
        protected ParticleSystem(Game1 game, int howManyEffects)
            : base(game)
        {
            this.game = game;
            this.howManyEffects = howManyEffects;
        }

        /// <summary>
        /// The whole pool; only the Active ones are alive.
        /// </summary>
        public Particle[] Particles
        {
            get { return particles; }
        }

        /// <summary>
        /// How close to a particle's centre counts as touching it: half the texture's width at
        /// the smallest scale.
        /// </summary>
        public float CollisionRadius
        {
            get { return texture.Width / 2f * minScale; }
        }

        public override void Initialize()
        {
            InitializeConstants();

            particles = new Particle[howManyEffects * maxNumParticles];
            freeParticles = new Queue<Particle>(howManyEffects * maxNumParticles);
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i] = new Particle();
                freeParticles.Enqueue(particles[i]);
            }
            base.Initialize();
        }

        /// <summary>
        /// Sets textureFilename, the particle settings, blendState and DrawOrder.
        /// </summary>
        protected abstract void InitializeConstants();

        protected override void LoadContent()
        {
            texture = game.Content.Load<Texture2D>(textureFilename);
            origin = new Vector2(texture.Width / 2f, texture.Height / 2f);
            base.LoadContent();
        }

        /// <summary>
        /// Emits an effect at where with no owner.
        /// </summary>
        public void AddParticles(Vector2 where)
        {
            AddParticles(where, null);
        }

        /// <summary>
        /// Emits between minNumParticles and maxNumParticles particles at where, as many as the
        /// free pool allows. owner is handed to each particle and to InitializeParticle.
        /// </summary>
        public void AddParticles(Vector2 where, Player owner)
        {
            int numParticles = Maths.random.Next(minNumParticles, maxNumParticles + 1);
            for (int i = 0; i < numParticles && freeParticles.Count > 0; i++)
            {
                InitializeParticle(freeParticles.Dequeue(), where, owner);
            }
        }

        /// <summary>
        /// Starts a particle at where in a random direction, with speed, acceleration, lifetime,
        /// scale and spin each picked between their min and max settings.
        /// </summary>
        protected virtual void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            Vector2 direction = PickRandomDirectionArc(0, MathHelper.TwoPi);

            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float scale = Maths.RandomBetween(minScale, maxScale);
            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            p.Initialize(where, speed * direction, acceleration * direction, lifetime, scale, rotationSpeed, owner);
        }

        /// <summary>
        /// A unit vector at a random angle between minAngle and maxAngle radians (0 points right,
        /// Pi / 2 points down the screen).
        /// </summary>
        protected Vector2 PickRandomDirectionArc(float minAngle, float maxAngle)
        {
            float angle = Maths.RandomBetween(minAngle, maxAngle);
            return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        /// <summary>
        /// Moves the live particles on and frees those whose lifetime is over.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            foreach (Particle p in particles)
            {
                if (p.Active)
                {
                    p.Update(dt);
                    if (!p.Active)
                        freeParticles.Enqueue(p);
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the live particles in their own batch, Game1.SpriteBatch_Particles, with this
        /// system's blendState. Each fades in and out over its life and grows from 3/4 to full
        /// scale.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = game.SpriteBatch_Particles;
            spriteBatch.Begin(SpriteSortMode.Deferred, blendState);

            foreach (Particle p in particles)
            {
                if (!p.Active)
                    continue;

                float normalizedLifetime = p.TimeSinceStart / p.Lifetime;
                float alpha = 4 * normalizedLifetime * (1 - normalizedLifetime);
                float scale = p.Scale * (.75f + .25f * normalizedLifetime);

                spriteBatch.Draw(texture, p.Position, null, Color.White * alpha, p.Rotation, origin, scale, SpriteEffects.None, 0f);
            }

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
