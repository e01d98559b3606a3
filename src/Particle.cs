using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// This class encapsulates a single particle's properties, such as its location and
    /// velociity.
    /// 
    /// This class knows very little about how to manage particles; about all it knows is
    /// how to remember its own properties, and how to update itself.
    /// 
    /// </summary>
    public class Particle
    {
        // position and velocity of the particle, in pixels and pixels per second
        public Vector2 Position;
        public Vector2 Velocity;

        // To make the movement more interesting, I'll also add an acceleration
        // that changes the velocity over time.
        public Vector2 Acceleration;

        // A particle has a defined lifetime.  This keeps track of how long it's
        // been active.
        float lifetime;
        float timeSinceStart;


        // Each particle has its own scale factor.
        float scale;

        // We'll also spin the particle while it does its thing.
        float rotation;
        float rotationSpeed;
        public Player Owner;

        public float Lifetime
        {
            get { return lifetime; }
            set { lifetime = value; }
        }

        public float TimeSinceStart
        {
            get { return timeSinceStart; }
            set { timeSinceStart = value; }
        }

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public float RotationSpeed
        {
            get { return rotationSpeed; }
            set { rotationSpeed = value; }
        }




        /// <summary>
        /// Tells how whether the particle is still "alive."  ParticleSystem
        /// objects use this as a way to know if a particle can be recycled.
        /// </summary>
        public bool Active
        {
            // A particle is alive while its age is below its lifetime; a zero lifetime makes it
            // inactive immediately.
            get { return TimeSinceStart < Lifetime; }
        }


        /// <summary>
        /// Initializes the particle's attributes for its "birth."
        /// </summary>
        public void Initialize(Vector2 position, Vector2 velocity, Vector2 acceleration, float lifetime, float scale, float rotationSpeed, Player owner)
        {
            Position = position;
            Velocity = velocity;
            Acceleration = acceleration;
            Lifetime = lifetime;
            Scale = scale;
            RotationSpeed = rotationSpeed;

            TimeSinceStart = 0.0f;
            // Starting angle is random so identical particles do not all face the same way.
            Rotation = Maths.RandomBetween(0, MathHelper.TwoPi);
            Owner = owner;
        }

        /// <summary>
        /// Leaves the particle one tiny step short of its lifetime, so it still counts as active
        /// until the next Update pushes it over.
        /// </summary>
        public void Kill()
        {
            timeSinceStart = lifetime - 0.00001f;
        }

        /// <summary>
        /// Updates the particle by advancing its position and other attributes.
        /// </summary>
        public void Update(float dt)
        {
            Velocity += Acceleration * dt;
            Position += Velocity * dt;
            Rotation += RotationSpeed * dt;
            TimeSinceStart += dt;
        }
    }
}
