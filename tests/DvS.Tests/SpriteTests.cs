/*
 * Builds sprite sheets in memory and checks how they animate, collide and draw. Register paints a
 * texture frame by frame and passes it to Sprite.LoadContent through a content manager that
 * returns that texture. It also records the sheet's name so Dispose can remove it from
 * GameManager._Sprites. DrawnFrame renders an animation into a frame-sized target and reads the
 * colour back to tell which frame was drawn. Play repeats that read between quarter-second updates
 * to list the frames shown over time. The particle tests use the game's shared particle systems,
 * so each one first empties its system with a long update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// Sprite sheets, their animation sets, pixel collisions and particle lifetimes. The sheets
    /// are small textures made here, with frame i of an animation sheet filled with
    /// FrameColours[i], and are registered in GameManager._Sprites for the length of a test.
    /// </summary>
    [Collection("Game")]
    public class SpriteTests : IDisposable
    {
        /// <summary>
        /// Side length in pixels of every frame, so a sheet of c x r frames is c*8 by r*8 pixels.
        /// </summary>
        private const int FrameSize = 8;

        /// <summary>
        /// A frame's index in this array is the number DrawnFrame reports, so sheets with more than
        /// six frames could not be told apart.
        /// </summary>
        private static readonly Color[] FrameColours =
            { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta };

        private readonly GameFixture fixture;
        /// <summary>
        /// Sheet names added to GameManager._Sprites by this instance, removed again in Dispose.
        /// </summary>
        private readonly List<string> registered = new List<string>();

        public SpriteTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// The "Game" collection runs these tests one after another on shared static state, so each
        /// test removes its own sheets here before the next one runs.
        /// </summary>
        public void Dispose()
        {
            foreach (string name in registered)
                GameManager._Sprites.Remove(name);
        }

        /// <summary>
        /// Hands Sprite.LoadContent the texture made by the test instead of a built asset.
        /// </summary>
        private class TextureContent : ContentManager
        {
            private readonly Texture2D texture;

            public TextureContent(IServiceProvider services, Texture2D texture)
                : base(services)
            {
                this.texture = texture;
            }

            /// <summary>
            /// Ignores assetName and returns the one texture. The cast through object lets the
            /// generic return compile, and it throws if T is not a type the texture converts to.
            /// </summary>
            public override T Load<T>(string assetName)
            {
                return (T)(object)texture;
            }
        }

        /// <summary>
        /// Registers a sheet of columns x rows frames of FrameSize pixels, coloured by
        /// pixel(frame, x, y), and loads it through Sprite.LoadContent.
        /// </summary>
        private Sprite Register(string name, int columns, int rows, Func<int, int, int, Color> pixel)
        {
            int width = columns * FrameSize;
            int height = rows * FrameSize;
            // Pixels are stored row by row, so pixel (x, y) sits at x + y * width.
            Color[] data = new Color[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    data[x + y * width] = pixel(x / FrameSize + (y / FrameSize) * columns, x % FrameSize, y % FrameSize);
            Texture2D texture = new Texture2D(fixture.Game.GraphicsDevice, width, height);
            texture.SetData(data);

            Sprite sprite = new Sprite(name, FrameSize, FrameSize);
            ContentManager content = GameManager._Content;
            // LoadContent reads from GameManager._Content, so the substitute is installed only for
            // that call, and the game's own manager is put back straight afterwards.
            GameManager._Content = new TextureContent(fixture.Game.Services, texture);
            sprite.LoadContent();
            GameManager._Content = content;

            GameManager._Sprites.Add(name, sprite);
            registered.Add(name);
            return sprite;
        }

        /// <summary>
        /// Draws the animation at the origin of a frame-sized target and tells which frame came
        /// out, by its colour.
        /// </summary>
        private int DrawnFrame(AnimationFlyWeight animation)
        {
            GraphicsDevice device = fixture.Game.GraphicsDevice;
            using (RenderTarget2D target = new RenderTarget2D(device, FrameSize, FrameSize))
            {
                device.SetRenderTarget(target);
                device.Clear(Color.Transparent);
                // Opaque blending and point sampling keep the drawn colour exact, so it can be
                // matched against FrameColours without mixing with the transparent clear.
                GameManager._SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque, SamplerState.PointClamp);
                animation.Draw(new GameTime(), Vector2.Zero, SpriteEffects.None, 1f, Color.White, 1f);
                GameManager._SpriteBatch.End();
                device.SetRenderTarget(null);

                Color[] pixels = new Color[FrameSize * FrameSize];
                target.GetData(pixels);
                // Samples the centre pixel, (4, 4), at index 4 + 4*8 = 36. A colour not in
                // FrameColours gives -1.
                return Array.IndexOf(FrameColours, pixels[FrameSize / 2 + FrameSize / 2 * FrameSize]);
            }
        }

        private static GameTime Seconds(double seconds)
        {
            // Total time is zero, and only the elapsed time carries the step.
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// Each entry is drawn before its update, so the first entry is the frame showing before
        /// any time passes. With FrameSpeed 0.25 and 0.25 s steps, the frame is expected to advance
        /// once per step.
        /// </summary>
        private List<int> Play(AnimationFlyWeight animation, int updates)
        {
            List<int> frames = new List<int>();
            for (int i = 0; i < updates; i++)
            {
                frames.Add(DrawnFrame(animation));
                animation.Update(Seconds(0.25), 1f);
            }
            return frames;
        }

        [Fact]
        public void SetPlaysItsFramesInOrderForwardsOrBackwardsThenHandsOnToNext()
        {
            // 3 x 2 frames, numbered row by row.
            Sprite sheet = Register("SpriteTests.Sets", 3, 2, (frame, x, y) => FrameColours[frame]);
            // The expected list below reads Rise as frames 1 to 3, then Fall as 5 down to 2, held
            // on 2 once Fall ends.
            sheet.addSet("Rise", 1, 3, false, "Fall", true);
            sheet.addSet("Fall", 5, 2, false, "", true);
            AnimationFlyWeight animation = new AnimationFlyWeight("SpriteTests.Sets");
            animation.FrameSpeed = 0.25f;

            // Before any set is chosen, the first frame is shown.
            Assert.Equal(0, DrawnFrame(animation));
            animation.gotoAnim("Rise");

            Assert.Equal(new[] { 1, 2, 3, 5, 4, 3, 2, 2 }, Play(animation, 8));
            Assert.Equal("Fall", animation.CurrentAnimation);
        }

        [Fact]
        public void LoopingSetStartsOverAndRestartsOnlyWhenReset()
        {
            // Three frames in a single row, numbered 0 to 2.
            Sprite sheet = Register("SpriteTests.Loop", 3, 1, (frame, x, y) => FrameColours[frame]);
            sheet.addSet("Spin", 0, 2, true, "", true);
            AnimationFlyWeight animation = new AnimationFlyWeight("SpriteTests.Loop");
            animation.FrameSpeed = 0.25f;

            animation.gotoAnim("Spin");
            Assert.Equal(new[] { 0, 1, 2, 0, 1 }, Play(animation, 5));

            // After the five draws, the last update left Spin on frame 2. Asking for the running
            // set again is expected to keep that frame, and only the reset flag returns it to 0.
            animation.gotoAnim("Spin");
            Assert.Equal(2, DrawnFrame(animation));
            animation.gotoAnim("Spin", true);
            Assert.Equal(0, DrawnFrame(animation));
        }

        [Fact]
        public void PixelsCollideOnlyWhereBothAreOpaque()
        {
            // Frame 0 is opaque in its left half only; frame 1, beside it, is opaque throughout.
            Register("SpriteTests.Half", 2, 1, (frame, x, y) => frame == 1 || x < FrameSize / 2 ? Color.White : Color.Transparent);
            // Frame 0's opaque columns are 0 to 3. With the right entity at x = 4, its opaque
            // columns cover 4 to 11, which do not touch 0 to 3.
            Entity left = new Entity(new Vector2(0, 0), "SpriteTests.Half", 0);
            Entity right = new Entity(new Vector2(FrameSize / 2, 0), "SpriteTests.Half", 0);

            // The frames overlap only where the left one is transparent.
            Assert.False(left.colliding(right));

            // At x = 2, the right sheet's opaque columns start at 2, overlapping the left one's
            // opaque columns 2 and 3.
            right.Location = new Vector2(FrameSize / 2 - 2, 0);
            Assert.True(left.colliding(right));
        }

        [Fact]
        public void FadedEntityIsDrawnSeeThrough()
        {
            Register("SpriteTests.White", 1, 1, (frame, x, y) => Color.White);
            Entity entity = new Entity(Vector2.Zero, "SpriteTests.White", 0);
            entity.Fade = 0.5f;

            GraphicsDevice device = fixture.Game.GraphicsDevice;
            Color[] pixels = new Color[FrameSize * FrameSize];
            using (RenderTarget2D target = new RenderTarget2D(device, FrameSize, FrameSize))
            {
                device.SetRenderTarget(target);
                // A black background makes the blended result easy to predict: white at half
                // strength over black.
                device.Clear(Color.Black);
                GameManager._SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
                entity.Draw(new GameTime());
                GameManager._SpriteBatch.End();
                device.SetRenderTarget(null);
                target.GetData(pixels);
            }
            // Half of the white over the black, not red.
            Assert.Equal(new Color(127, 127, 127), pixels[0]);
        }

        [Fact]
        public void ParticlesDieAfterTheirLifetime()
        {
            // The Tandem dots live exactly 0.2 s, one per effect.
            ParticleSystem system = GameManager.Tandem_ParticleSystem;
            // The system is shared with the game and other tests, so ten seconds first clears any
            // particles still alive.
            system.Update(Seconds(10));
            Assert.Equal(0, system.Particles.Count(p => p.Active));

            system.AddParticles(new Vector2(100, 100));
            // Halfway through its lifetime, the single dot is still active.
            system.Update(Seconds(0.1));
            Assert.Equal(1, system.Particles.Count(p => p.Active));

            system.Update(Seconds(0.1));
            Assert.Equal(0, system.Particles.Count(p => p.Active));
        }

        [Fact]
        public void SmokePuffsSlowDownAsTheyFade()
        {
            ParticleSystem system = GameManager.SmokeExplosion_ParticleSystem;
            system.Update(Seconds(10));
            system.AddParticles(new Vector2(100, 100));
            // The puffs and their starting speeds are captured before the update, so each puff is
            // later compared with its own earlier speed.
            Particle[] puffs = system.Particles.Where(p => p.Active).ToArray();
            float[] speeds = puffs.Select(p => p.Velocity.Length()).ToArray();

            system.Update(Seconds(0.5));
            Assert.All(puffs.Zip(speeds), puff => Assert.True(puff.First.Velocity.Length() < puff.Second));
        }
    }
}
