// Stand-in content reader for the Video stand-in (MonoGame's own video reader builds MonoGame's
// Video, which throws on DesktopGL). Content/logoGPS.xnb names this reader as
// "Microsoft.Xna.Framework.Media.VideoReader, DvS" and holds the clip's length in milliseconds.

using System;
using Microsoft.Xna.Framework.Content;

namespace Microsoft.Xna.Framework.Media
{
    /// <summary>
    /// Reads a Video from an XNB file: one int32, the clip's length in milliseconds.
    /// </summary>
    public sealed class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            return new Video(TimeSpan.FromMilliseconds(input.ReadInt32()));
        }
    }
}
