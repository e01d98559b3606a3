/*
 * Menu entry that flips its pressed state each time it is activated, and draws its text in the
 * theme colour for its current state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input; 

namespace DvS
{
    public class Toggle : MenuControl
    {
        public Toggle(string txt, Vector2 position, string Theme)
        {
            this.Text = txt;
            this.Position = position;
            this.selectable = true;
            this.ThemeName = Theme;
        }

        public override void Draw(GameTime gameTime, Vector2 ContainerPos)
        {
            Color toUse = GameManager._Themes[this.ThemeName].Normal;

            if (pressed)
            {
                toUse = GameManager._Themes[this.ThemeName].Pressed;
            }

            // Selected is checked last, so a selected toggle uses the Selected colour even while
            // it is pressed.
            if (selected)
            {
                toUse = GameManager._Themes[this.ThemeName].Selected;
            }

            // The font comes from the theme, and the text is placed at Position offset by the
            // container's position.
            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts[GameManager._Themes[this.ThemeName].FontName], this.Text, this.Position + ContainerPos, toUse);
        }

        public override void ActivateNow()
        {
            base.ActivateNow();
            // The base activation runs first, then the pressed state flips, so two activations
            // restore the original state.
            pressed = !pressed;
        }
    }
}
