using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    /// <summary>
    /// Zone. Contains the timing, speed, radius and particle information of a scrolling zone.
    /// </summary>
    public class Zone
    {
        public float startTime;
        public float speed;
        public Vector2 Location;
        public float radius;
        public float totalTime;
        public int tokenValue;
        public ZoneParticle particleType;

        /// <summary>
        /// Checks if this zone is affecting space at the requested time.
        /// </summary>
        /// <param name="t">The queried time. Time is given in milliseconds.</param>
        /// <returns>If time is within the lifespan of the zone, returns true. False otherwise.</returns>
        public bool ActiveAtTime(float t)
        {
            // Both ends are inclusive, so the zone counts as active exactly at startTime and at
            // startTime + totalTime.
            if (t - startTime >= 0 && t - startTime <= totalTime)
                return true;
            return false;
        }
        /// <summary>
        /// Must be called after any altercation to the speed or radius in order to recalculate the amount of time the zone will exist.
        /// </summary>
        public void UpdateTotalTime()
        {
            // Total lifetime in ms is the time to travel radius plus 720 units; e.g. radius 80 at
            // speed 400 gives (80 + 720) / 400 * 1000 = 2000 ms.
            totalTime = (radius + 640 + 59 + 21) / speed * 1000;
        }
        /// <summary>
        /// Updates the zone.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            // Both particle types currently fall through with no per-frame work.
            switch (particleType)
            {
                case ZoneParticle.Well:
                    break;
                case ZoneParticle.Waterfall:
                    break;
            }
        }
        /// <summary>
        /// Skips the zone ahead to the desired time.
        /// </summary>
        /// <param name="t">Requested time.</param>
        public void JumpToTime(float t)
        {
            // Location.Y starts at -radius at startTime and grows by speed per second; outside the
            // active window the location is left unchanged.
            if (ActiveAtTime(t))
                Location.Y = (speed * (t - startTime) / 1000 - radius);
        }
        /// <summary>
        /// Adjusts the startTime of this zone by stretching the distance between the source and border to accomplish the shift, thus not 
        /// altering the speed and the resulting force of the zone.
        /// </summary>
        /// <param name="distance">Distance to shift.</param>
        public void AdjustStartTimeByDistance(float distance)
        {
            // Moving startTime earlier by distance / speed seconds places the zone that much
            // further along while speed stays the same; e.g. distance 200 at speed 400 subtracts
            // 500 ms.
            startTime -= (distance / speed) * 1000;    // 1000 for ms
        }

    }

}
