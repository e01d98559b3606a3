using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    /// <summary>
    /// A sprite sheet registered by name in GameManager._Sprites. Frames are Width x Height and are
    /// laid out row-major in a grid: with Texture.Width / Width columns, frame i sits at column
    /// i % columns and row i / columns. Named sets of frames (see addSet) are played by an
    /// AnimationFlyWeight; the sheet itself holds no playing state.
    /// </summary>
    public class Sprite
    {
        private string textureName;
        private int width;
        private int height;
        private Texture2D texture;
        private byte[][] colorData;
        private Dictionary<string, Animation> sets = new Dictionary<string, Animation>();

        /// <summary>
        /// The texture is only named here; LoadContent loads it.
        /// </summary>
        public Sprite(string textureName, int frameWidth, int frameHeight)
        {
            this.textureName = textureName;
            width = frameWidth;
            height = frameHeight;
        }

        public Texture2D Texture
        {
            get { return texture; }
        }

        /// <summary>
        /// Width of one frame, not of the whole sheet.
        /// </summary>
        public int Width
        {
            get { return width; }
        }

        /// <summary>
        /// Height of one frame, not of the whole sheet.
        /// </summary>
        public int Height
        {
            get { return height; }
        }

        public Vector2 SpriteMiddle
        {
            get { return new Vector2(width, height) / 2; }
        }

        /// <summary>
        /// The animation sets by name, as added by addSet.
        /// </summary>
        public Dictionary<string, Animation> Sets
        {
            get { return sets; }
        }

        /// <summary>
        /// One array per frame, in frame order, holding the alpha of each pixel of that frame: row
        /// by row, Width bytes a row, so pixel (x, y) is at x + y * Width. Zero means transparent.
        /// It is read from the texture the first time it is asked for.
        /// </summary>
        public byte[][] ColorData
        {
            get
            {
                if (colorData == null)
                    colorData = ReadColorData();
                return colorData;
            }
        }

        /// <summary>
        /// Adds a named run of frames from first to last. A set whose first frame is greater than
        /// its last plays backwards. At its end a set goes on to next if next is not empty,
        /// otherwise starts over if loop is set, otherwise holds its last frame. A set that is not
        /// interruptible cannot be left by gotoAnim until it has finished.
        /// </summary>
        public void addSet(string name, int first, int last, bool loop, string next, bool interruptible)
        {
            sets.Add(name, new Animation(first, last, loop, next, first > last, interruptible));
        }

        public void LoadContent()
        {
            texture = GameManager._Content.Load<Texture2D>(textureName);
        }

        /// <summary>
        /// The part of the sheet that holds the given frame.
        /// </summary>
        private Rectangle FrameRectangle(int frameIndex)
        {
            int columns = texture.Width / width;
            return new Rectangle((frameIndex % columns) * width, (frameIndex / columns) * height, width, height);
        }

        private byte[][] ReadColorData()
        {
            Color[] pixels = new Color[texture.Width * texture.Height];
            texture.GetData(pixels);

            int frames = (texture.Width / width) * (texture.Height / height);
            byte[][] data = new byte[frames][];
            for (int f = 0; f < frames; f++)
            {
                Rectangle source = FrameRectangle(f);
                data[f] = new byte[width * height];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        data[f][x + y * width] = pixels[(source.X + x) + (source.Y + y) * texture.Width].A;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Draws frame 0 unscaled and untinted with its top-left corner at position.
        /// </summary>
        public void Draw(GameTime gameTime, Vector2 position)
        {
            Draw(gameTime, position, SpriteEffects.None, 1f, Color.White, 0, 1f);
        }

        /// <summary>
        /// Draws a frame with its top-left corner at position, scaled from that corner. Like every
        /// draw here it goes through GameManager._SpriteBatch, which the caller has begun.
        /// </summary>
        public void Draw(GameTime gameTime, Vector2 position, SpriteEffects effects, float layerDepth, Color color, int frameIndex, float scale)
        {
            GameManager._SpriteBatch.Draw(texture, position, FrameRectangle(frameIndex), color, 0f, Vector2.Zero, scale, effects, layerDepth);
        }

        /// <summary>
        /// Draws a frame with its top-left corner at position, resized to size pixels times scale;
        /// this is how the 1 x 1 "Rectangle" sprite fills a rectangle.
        /// </summary>
        public void Draw(GameTime gameTime, Vector2 position, SpriteEffects effects, float layerDepth, Color color, int frameIndex, float scale, Vector2 size)
        {
            GameManager._SpriteBatch.Draw(texture, position, FrameRectangle(frameIndex), color, 0f, Vector2.Zero, size / new Vector2(width, height) * scale, effects, layerDepth);
        }

        /// <summary>
        /// Draws a frame turned by rotation radians about its middle. position is the top-left
        /// corner the scaled frame would have unturned, so at rotation 0 this matches Draw.
        /// </summary>
        public void DrawRotated(GameTime gameTime, Vector2 position, SpriteEffects effects, float layerDepth, Color color, int frameIndex, float scale, float rotation)
        {
            GameManager._SpriteBatch.Draw(texture, position + SpriteMiddle * scale, FrameRectangle(frameIndex), color, rotation, SpriteMiddle, scale, effects, layerDepth);
        }

        /// <summary>
        /// Draws a frame scaled by scale times stretch on each axis, e.g. a 180 x 1 beam with
        /// stretch (1, 1280) is drawn 180 x 1280. With centred false position is the top-left
        /// corner; with centred true it is the middle of the stretched frame.
        /// </summary>
        public void DrawStretched(GameTime gameTime, Vector2 position, SpriteEffects effects, float layerDepth, Color color, int frameIndex, float scale, Vector2 stretch, bool centred)
        {
            Vector2 origin = Vector2.Zero;
            if (centred)
                origin = SpriteMiddle;
            GameManager._SpriteBatch.Draw(texture, position, FrameRectangle(frameIndex), color, 0f, origin, stretch * scale, effects, layerDepth);
        }
    }
}
