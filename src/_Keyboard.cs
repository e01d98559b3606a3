#region Using Statements
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
#endregion

namespace DvS
{
    /// <summary>
    /// Update must run exactly once per frame before any query. Otherwise KeyPress and KeyReleased
    /// fire on the wrong frames or not at all.
    /// </summary>
    static class _Keyboard
    {
        //The current state and the state from the last update
        static KeyboardState keyboardState;
        static KeyboardState lastKeyboardState;

        //Called before to set the states of the keyboard.
        public static void Update()
        {
            // The old state has to be saved before the new one is read, or both would hold the
            // same frame.
            lastKeyboardState = keyboardState;
            keyboardState = Keyboard.GetState();
        }

        //Checks to see if the key is currently held down
        public static bool KeyDown(Keys theKey)
        {
            return keyboardState.IsKeyDown(theKey);
        }

        //Checks to see if the key has just been pressed down
        public static bool KeyPress(Keys theKey)
        {
            // True only on the frame the key goes from up to down.
            if (!(lastKeyboardState.IsKeyDown(theKey)))
            {
                if (keyboardState.IsKeyDown(theKey))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        //Checks to see if the key has been released
        public static bool KeyReleased(Keys theKey)
        {
            // True only on the frame the key goes from down to up.
            if (lastKeyboardState.IsKeyDown(theKey))
            {
                if (!(keyboardState.IsKeyDown(theKey)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
