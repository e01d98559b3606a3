using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace DvS
{
    public class APButton : MenuControl//Button Class
    {
        private AnimationFlyWeight button;//The off button Object
        public bool Swap;//If you want your buttons to swap on a selcet state

        /// <summary>
        /// The theme name must be a key in GameManager._Themes or construction throws; the button
        /// graphic comes from that theme.
        /// </summary>
        public APButton(string txt, Vector2 position, string themeName)
        {
            Text = txt;
            Position = position;
            selectable = true;
            ThemeName = themeName;//Applys a look to the Button
            button = new AnimationFlyWeight(GameManager._Themes[ThemeName].ButtonName);
        }
        public APButton(string txt, Vector2 position, string themeName, MenuDelegate activ)//A Constructor if you want to wire the Activate yourself
        {
            Text = txt;
            Position = position;
            selectable = true;
            ThemeName = themeName;
            Activate = activ;
            button = new AnimationFlyWeight(GameManager._Themes[ThemeName].ButtonName);
        }
        public APButton(string txt, Vector2 position, string themeName, MenuDelegate activ, MenuDelegate select, MenuDelegate unSelect, bool swap)
        {
            Text = txt;//text to be shown
            Position = position;//Its position in the Container Vector
            selectable = true;
            ThemeName = themeName;//applys a colour theme to the button
            Activate = activ;
            Selected = select;
            unSelected = unSelect;
            button = new AnimationFlyWeight(GameManager._Themes[ThemeName].ButtonName);
            Swap = swap;
        }

        /// <summary>
        /// Up is set first so Down and then Selected override it in that order; Selected wins when
        /// both pressed and selected are true.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            button.gotoAnim("Up");//changes button texture to Up
            if (pressed == true)
            {
                button.gotoAnim("Down");//changes button texture to Down
            }
            if (selected == true)//Ran selected change the texture
            {
                button.gotoAnim("Selected");
                SelectNow();
            }
            else
            {
                // Runs every frame the button is not selected, not only on the frame it loses
                // selection.
                unSelect();//Stays unSlected
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Draw repeats the Up, Down, Selected order from Update so the text colour always matches
        /// the texture shown.
        /// </summary>
        public override void Draw(GameTime gameTime, Vector2 ContainerPos)
        {
            Color textColor = GameManager._Themes[ThemeName].Normal;
            button.gotoAnim("Up");
            if (pressed == true)//shows off pressed
            {
                textColor = GameManager._Themes[ThemeName].Pressed;
                button.gotoAnim("Down");
            }
            if (selected)
            {
               textColor = GameManager._Themes[ThemeName].Selected;
               button.gotoAnim("Selected");
            }
            else
            {
                // A press only shows while the button stays selected; moving off it clears pressed
                // on the next draw.
                pressed = false;
            }

            if (GameManager._Themes[ThemeName].StringJustification == Justification.Center)//Center the text on the button
            {
                // Centres the text on the button by offsetting half the button size and
                // subtracting half the measured text size.
                GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts[GameManager._Themes[ThemeName].FontName], Text, this.Position + ContainerPos + button.Dimensions/2 - (GameManager._SpriteFonts[GameManager._Themes[ThemeName].FontName].MeasureString(Text) / 2), textColor);
            }
            else
            {
                GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts[GameManager._Themes[ThemeName].FontName], Text, this.Position + ContainerPos, textColor);
            }
        }

        public override void SelectNow()
        {
            base.SelectNow();
            this.selected = true;

        }

        /// <summary>
        /// Sets pressed after the base activation runs, so the Down look appears on the following
        /// draw.
        /// </summary>
        public override void ActivateNow()
        {
            base.ActivateNow();
            this.pressed = true;
        }
    
    }
}
