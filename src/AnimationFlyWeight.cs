using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    /// <summary>
    /// One entity's view of a shared Sprite: which sheet (by name in GameManager._Sprites), which
    /// set is playing and which frame is showing. Until gotoAnim starts a set, frame 0 shows.
    /// Positions given to the draws are the top-left corner of the frame, so Location +
    /// SpriteMiddle is the middle of an unscaled entity.
    /// </summary>
    public class AnimationFlyWeight
    {
        private string spriteName;
        private string currentAnimation = "";
        private int frame;
        private float frameTime;

        /// <summary>
        /// Seconds each frame shows, before Update's time modifier. Smaller is faster: 0.03 plays
        /// about 33 frames a second.
        /// </summary>
        private float frameSpeed = 0.05f;

        public AnimationFlyWeight(string spriteName)
        {
            this.spriteName = spriteName;
        }

        /// <summary>
        /// Copies the sheet, the playing set, the frame and the speed, so the copy carries on
        /// where the original is.
        /// </summary>
        public AnimationFlyWeight(AnimationFlyWeight copy)
        {
            spriteName = copy.spriteName;
            currentAnimation = copy.currentAnimation;
            frame = copy.frame;
            frameTime = copy.frameTime;
            frameSpeed = copy.frameSpeed;
        }

        /// <summary>
        /// The key of the sheet in GameManager._Sprites. Setting it swaps the sheet and keeps the
        /// playing set and frame.
        /// </summary>
        public string SpriteName
        {
            get { return spriteName; }
            set { spriteName = value; }
        }

        /// <summary>
        /// The name of the set playing, or "" if gotoAnim has not started one.
        /// </summary>
        public string CurrentAnimation
        {
            get { return currentAnimation; }
        }

        public float FrameSpeed
        {
            get { return frameSpeed; }
            set { frameSpeed = value; }
        }

        private Sprite Sprite
        {
            get { return GameManager._Sprites[spriteName]; }
        }

        /// <summary>
        /// The size of one frame.
        /// </summary>
        public Vector2 Dimensions
        {
            get { return new Vector2(Sprite.Width, Sprite.Height); }
        }

        public Vector2 SpriteMiddle
        {
            get { return Dimensions / 2; }
        }

        /// <summary>
        /// The larger of the frame's width and height.
        /// </summary>
        public float GreatestSize
        {
            get { return Math.Max(Sprite.Width, Sprite.Height); }
        }

        /// <summary>
        /// Starts the named set at its first frame. A name the sheet has no set for is ignored, so
        /// sheets without sets keep showing frame 0. Asking for the set already playing does
        /// nothing unless reset is true, so this can be called every frame. A set that is not
        /// interruptible is not left before it has finished.
        /// </summary>
        public void gotoAnim(string name, bool reset = false)
        {
            Animation next;
            if (!Sprite.Sets.TryGetValue(name, out next))
                return;
            if (name == currentAnimation && !reset)
                return;

            Animation playing;
            if (Sprite.Sets.TryGetValue(currentAnimation, out playing) && !playing.interuptable && !Finished(playing))
                return;

            currentAnimation = name;
            frame = next.start;
            frameTime = 0;
        }

        /// <summary>
        /// A set has finished when it holds its last frame for good: it neither loops nor goes on
        /// to another set.
        /// </summary>
        private bool Finished(Animation playing)
        {
            return frame == playing.end && !playing.loop && playing.next == "";
        }

        /// <summary>
        /// Moves on one frame each FrameSpeed seconds of game time times timeModifier. After its
        /// last frame a set goes on to its next set, or starts over if it loops, or else holds
        /// its last frame.
        /// </summary>
        public void Update(GameTime gameTime, float timeModifier)
        {
            Animation playing;
            if (!Sprite.Sets.TryGetValue(currentAnimation, out playing))
                return;

            frameTime += (float)gameTime.ElapsedGameTime.TotalSeconds * timeModifier;
            while (frameTime >= frameSpeed)
            {
                frameTime -= frameSpeed;
                if (frame != playing.end)
                {
                    if (playing.reverse)
                        frame--;
                    else
                        frame++;
                }
                else if (playing.next != "")
                {
                    currentAnimation = playing.next;
                    playing = Sprite.Sets[currentAnimation];
                    frame = playing.start;
                }
                else if (playing.loop)
                {
                    frame = playing.start;
                }
            }
        }

        /// <summary>
        /// Draws the frame showing with its top-left corner at position, scaled from that corner.
        /// </summary>
        public void Draw(GameTime gameTime, Vector2 position, SpriteEffects effects, float layerDepth, Color color, float scale)
        {
            Sprite.Draw(gameTime, position, effects, layerDepth, color, frame, scale);
        }

        /// <summary>
        /// Draws the frame showing turned by rotation radians about its middle; position is the
        /// top-left corner it would have unturned.
        /// </summary>
        public void DrawRotated(GameTime gameTime, Vector2 position, SpriteEffects effects, float layerDepth, Color color, float scale, float rotation)
        {
            Sprite.DrawRotated(gameTime, position, effects, layerDepth, color, frame, scale, rotation);
        }

        /// <summary>
        /// Draws the frame showing scaled by scale times stretch on each axis; see
        /// Sprite.DrawStretched.
        /// </summary>
        public void DrawStretched(GameTime gameTime, Vector2 position, SpriteEffects effects, float layerDepth, Color color, float scale, Vector2 stretch, bool centred)
        {
            Sprite.DrawStretched(gameTime, position, effects, layerDepth, color, frame, scale, stretch, centred);
        }
    }
}
