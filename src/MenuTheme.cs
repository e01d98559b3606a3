using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DvS
{
    /// <summary>
    /// One theme holds the colours, font and button graphic shared by every button that names it.
    /// </summary>
    public class MenuTheme //Menu Colour and Button Setup
    {
        public Color Selected;//What the button looks like when hovering
        public Color Pressed;//What the button looks like when pressed
        public Color Normal;//What the button looks like when neither pressed or hovering.
        public Color Disabled;//what the button looks like when it is not able to have the mouse hover over it
        public string FontName;//Title of the font style
        public string ButtonName;//Title of the Button graphic
        public Justification StringJustification;//Placement of the Button text

        /// <summary>
        /// Font and button names are later used as lookup keys, so they must match loaded sprite
        /// fonts and animations.
        /// </summary>
        public MenuTheme(Color sel, Color pres, Color norm, Color dis, string fn, string buttonName, Justification just)//A constructor 
        {
            Selected = sel;
            Pressed = pres;
            Normal = norm;
            Disabled = dis;
            FontName = fn;
            ButtonName = buttonName;
            StringJustification = just;

        }
    }
}
