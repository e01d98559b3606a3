// Stand-in for MonoGame's Microsoft.Xna.Framework.Input.GamePad. These machines have no gamepad,
// so the keyboard plays the Xbox 360 controllers of players one and two; it takes MonoGame's
// place in the game (a type in the game's own sources wins; CS0436 is suppressed).
//   Player one: arrow keys = left thumbstick, Space = A, LeftControl = B, LeftShift = X,
//               Enter = Start.
//   Player two: W/A/S/D = left thumbstick, G = A, H = B, F = X, Tab = Start.
//   Players three and four are not connected.

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Reads the controllers, here played on the keyboard.
    /// </summary>
    public static class GamePad
    {
        /// <summary>
        /// The controller's state now. Players one and two are always connected; players three
        /// and four answer a disconnected state.
        /// </summary>
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            KeyboardState keyboard = Keyboard.GetState();
            switch (playerIndex)
            {
                case PlayerIndex.One:
                    return FromKeys(keyboard, Keys.Up, Keys.Down, Keys.Left, Keys.Right,
                                    Keys.Space, Keys.LeftControl, Keys.LeftShift, Keys.Enter);
                case PlayerIndex.Two:
                    return FromKeys(keyboard, Keys.W, Keys.S, Keys.A, Keys.D,
                                    Keys.G, Keys.H, Keys.F, Keys.Tab);
                default:
                    return new GamePadState();
            }
        }

        /// <summary>
        /// There are no motors to drive, so nothing vibrates and the answer is false.
        /// </summary>
        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            return false;
        }

        /// <summary>
        /// A connected state whose left thumbstick points the way the direction keys are held
        /// (Up is +Y, as on a thumbstick; a diagonal has length 1, as a stick cannot go further)
        /// and whose A, B, X and Start buttons are down while their keys are.
        /// </summary>
        private static GamePadState FromKeys(KeyboardState keyboard, Keys up, Keys down, Keys left, Keys right,
                                             Keys a, Keys b, Keys x, Keys start)
        {
            Vector2 stick = Vector2.Zero;
            if (keyboard.IsKeyDown(up))
                stick.Y += 1;
            if (keyboard.IsKeyDown(down))
                stick.Y -= 1;
            if (keyboard.IsKeyDown(left))
                stick.X -= 1;
            if (keyboard.IsKeyDown(right))
                stick.X += 1;
            if (stick != Vector2.Zero)
                stick.Normalize();

            Buttons buttons = 0;
            if (keyboard.IsKeyDown(a))
                buttons |= Buttons.A;
            if (keyboard.IsKeyDown(b))
                buttons |= Buttons.B;
            if (keyboard.IsKeyDown(x))
                buttons |= Buttons.X;
            if (keyboard.IsKeyDown(start))
                buttons |= Buttons.Start;

            return new GamePadState(new GamePadThumbSticks(stick, Vector2.Zero), new GamePadTriggers(0, 0),
                                    new GamePadButtons(buttons), new GamePadDPad());
        }
    }
}
