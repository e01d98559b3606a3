using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace DvS
{
    /// <summary>
    /// A video to be shown in a box on screen. Only its settings are kept; MonoGame's DesktopGL
    /// cannot play video.
    /// </summary>
    public class VideoManager
    {
        public ContentManager Content;
        public string VideoName;
        public int StartTime;
        public Vector2 Position;
        public Vector2 Size;
        public bool Looped;

        public VideoManager(ContentManager content, string videoName, int startTime, Vector2 position, Vector2 size, bool looped)
        {
            Content = content;
            VideoName = videoName;
            StartTime = startTime;
            Position = position;
            Size = size;
            Looped = looped;
        }
    }
}
