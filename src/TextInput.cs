/*
 * Menu control that edits its Text from the keyboard. Each doInput scans every Keys value found by
 * reflection and appends one character per key pressed this frame. Backspace deletes the last
 * character, and navigation and modifier keys are ignored. Draw writes the text in the theme
 * colour for its pressed or selected state.
 */
using System;

using System.Collections.Generic;



using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework.Input;

using System.Reflection;





namespace DvS
{
    class TextInput : MenuControl
    {

        /// <summary>
        /// Reads the enum's public static fields, which are exactly its named values, and boxes
        /// each as Enum. Any type not deriving directly from Enum is rejected with an exception.
        /// </summary>
        public static Enum[] GetEnumValues(Type enumType)
        {
            if (enumType.BaseType == typeof(Enum))
            {
                FieldInfo[] fields = enumType.GetFields(BindingFlags.Public | BindingFlags.Static);
                Enum[] enumValues = new Enum[fields.Length];
                for (int i = 0; i < enumValues.Length; i++)
                {
                    enumValues[i] = (Enum)fields[i].GetValue(null);
                }
                return enumValues;
            }
            else
            {
                throw new Exception("Given type is not an Enum type");
            }
        }

        /// <summary>
        /// Starts empty and selectable; del is stored as the Activate callback.
        /// </summary>
        public TextInput(Vector2 position, string themeName, MenuDelegate del)
        {
            Text = "";
            Position = position;
            selectable = true;
            ThemeName = themeName;
            this.Activate = del;
        }

        public override void doInput()
        {

            // Every key is checked on each call, so several keys pressed on the same frame are all
            // appended.
            Array values = GetEnumValues(typeof(Keys));


            foreach (Keys k in values)
            {
                // Shift, Control, Enter, Tab, Escape and the arrow keys are skipped so they keep
                // their meaning for menu navigation, capitalisation and the editor's commands.
                if (_Keyboard.KeyPress(k) && k != Keys.LeftShift && k != Keys.RightShift && k != Keys.Enter && k != Keys.Up && k != Keys.Down
                    && k != Keys.Left && k != Keys.Right && k != Keys.Tab && k != Keys.Escape && k != Keys.LeftControl && k != Keys.RightControl)
                {

                    if (k == Keys.Back)
                    {
                        if (Text.Length > 0)
                        {
                            Text = Text.Remove(Text.Length - 1);
                        }
                    }
                    else
                    {

                        if (k == Keys.Space)
                        {
                            Text += " ";
                        }
                        else
                        {
                            // Uses the last character of the key's name: Keys.A gives "A" and
                            // Keys.D1 gives "1".
                            string c = k.ToString()[k.ToString().Length - 1].ToString();

                            // Letters are lowercased unless either Shift key is held; digits are
                            // unchanged.
                            if (!_Keyboard.KeyDown(Keys.LeftShift) && !_Keyboard.KeyDown(Keys.RightShift))
                            {
                                c = c.ToLower(); ;
                            }
                            Text += c;
                        }

                    }

                }


            }

        }

        public override void Draw(GameTime gameTime, Vector2 ContainerPos)
        {
            Color color = GameManager._Themes[ThemeName].Normal;
            // Selected overrides Pressed, and losing selection clears the pressed flag.
            if (pressed)
            {
                color = GameManager._Themes[ThemeName].Pressed;
            }
            if (selected)
            {
                color = GameManager._Themes[ThemeName].Selected;
            }
            else
            {
                pressed = false;
            }
            GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts[GameManager._Themes[ThemeName].FontName], Text, Position + ContainerPos, color);

        }

    }

}
