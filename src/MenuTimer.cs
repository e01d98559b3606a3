/*
 * Menu control that adds elapsed game milliseconds while On. Once Elapsed exceeds Interval, it
 * invokes the stored delegate and then either stops and zeroes itself or keeps running. It starts
 * off, so Play must be called first.
 */
using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// This class represents a timed event
    /// </summary>
    public class MenuTimer : MenuControl
    {
        public bool On = false;
        public float Elapsed = 0;

        public float Interval;
        public bool ShutOff;
        private MenuDelegate OnActivation;

        public MenuTimer(float interval, bool autoShutOff, MenuDelegate onActivation)
        {
            Interval = interval;
            ShutOff = autoShutOff;
            OnActivation = onActivation;
        }

        public void Pause()
        {
            On = false;
        }

        public void Reset()
        {
            Elapsed = 0;
        }

        public void Play()
        {
            On = true;
        }

        public void Stop()
        {
            On = false;
            Elapsed = 0;
        }

        public override void Update(GameTime gameTime)
        {
            // Counts only while On; Pause, Stop and the auto shut-off halt it.
            if (On == false)
                return;
            Elapsed += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // The comparison is strictly greater, so with an Interval of 100, an Elapsed of
            // exactly 100 waits one more update.
            if (Elapsed > Interval)
            {
                if (OnActivation != null)
                    OnActivation();

                if (ShutOff)
                {
                    Stop();
                    return;
                }
                else
                {
                    // Subtracting keeps the overshoot: an Interval of 100 and an Elapsed of 116
                    // leave 16, so the next call comes after 84 more ms.
                    Elapsed -= Interval;
                }
            }
        }
    }
}
