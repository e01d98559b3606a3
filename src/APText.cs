/*
 * Static menu label: the constructor marks it unselectable, and Draw writes Text at Position
 * shifted by the container's position, taking both the font and the Normal colour from the theme
 * named at construction.
 */
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DvS
{
    public class APText:MenuControl
    {
        public APText(string txt, Vector2 position, string theme)
        {
            Text = txt;
            Position = position;
            selectable = false;
            ThemeName = theme;
        }


        public override void Draw(GameTime gameTime, Vector2 ContainerPos)
        {
            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts[GameManager._Themes[ThemeName].FontName], Text, Position + ContainerPos, GameManager._Themes[ThemeName].Normal);

        }
    }
}
