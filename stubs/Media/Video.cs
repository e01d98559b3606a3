// Stand-in for MonoGame's Microsoft.Xna.Framework.Media.Video, whose DesktopGL version throws
// NotImplementedException. It takes MonoGame's place in the game (a type in the game's own
// sources wins; CS0436 is suppressed) and carries only the clip's length, read by VideoReader.

using System;

namespace Microsoft.Xna.Framework.Media
{
    /// <summary>
    /// A video clip with no pictures: only its length is known.
    /// </summary>
    public sealed class Video
    {
        internal Video(TimeSpan duration)
        {
            Duration = duration;
        }

        /// <summary>
        /// How long the clip plays.
        /// </summary>
        public TimeSpan Duration { get; }
    }
}
