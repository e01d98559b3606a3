// Stand-in for MonoGame's Microsoft.Xna.Framework.Media.VideoPlayer, whose DesktopGL version throws
// NotImplementedException. It takes MonoGame's place in the game (a type in the game's own
// sources wins; CS0436 is suppressed). It shows no frames; it only keeps time, so State is
// Playing for the clip's length and Stopped after it.

using System.Diagnostics;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    /// <summary>
    /// Plays a Video by keeping time: no picture and no sound.
    /// </summary>
    public sealed class VideoPlayer
    {
        private readonly Stopwatch clock = new Stopwatch();
        private Video video;

        /// <summary>
        /// When true the clip starts over at its end, so it stays Playing until Stop.
        /// </summary>
        public bool IsLooped { get; set; }

        /// <summary>
        /// Playing from Play until the clip's length has passed (or until Stop), Stopped
        /// otherwise.
        /// </summary>
        public MediaState State
        {
            get
            {
                if (video == null || (!IsLooped && clock.Elapsed >= video.Duration))
                    return MediaState.Stopped;
                return MediaState.Playing;
            }
        }

        /// <summary>
        /// Starts the clip from its beginning.
        /// </summary>
        public void Play(Video video)
        {
            this.video = video;
            clock.Restart();
        }

        public void Stop()
        {
            video = null;
            clock.Reset();
        }

        /// <summary>
        /// The current frame; there are no frames, so always null.
        /// </summary>
        public Texture2D GetTexture()
        {
            return null;
        }
    }
}
