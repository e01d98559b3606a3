/*
 * Menu control that shows an animated image: it advances the animation on each Update and draws it
 * at Position plus the container position, with a white tint whose alpha follows Alpha.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DvS
{
    /// <summary>
    /// This class represents an image shown in a menu.
    /// </summary>
    public class MenuImage : MenuControl
    {
        private AnimationFlyWeight image;

        public MenuImage(string imageName, Vector2 position, MenuControl owner)
        {
            image = new AnimationFlyWeight(imageName);
            Position = position;
            Owner = owner;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            image.Update(gameTime, 1);
        }

        public override void Draw(GameTime gameTime, Vector2 ContainerPosition)
        {
            Color t = Color.White;
            // An Alpha of 0.5 gives 127 after truncation; values outside 0 to 1 make
            // Convert.ToByte throw an OverflowException.
            int a = (int)(255 * Alpha);
            t.A = Convert.ToByte(a);
            image.Draw(gameTime, Position + ContainerPosition, SpriteEffects.None, 1.0f, t, 1.0f);
        }
    }
}
