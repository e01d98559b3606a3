using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace DvS
{
    /// <summary>
    /// Wraps one gamepad slot and keeps the previous and current state so presses and releases can
    /// be detected as edges.
    /// </summary>
    public class Controller : Input
    {
        GamePadState curGamePadState;
        GamePadState lastGamePadState;

        public bool isRumbling = false;

        #region Static Helper Members
        /// <summary>
        /// Shared by every controller, because the field is static.
        /// </summary>
        public static float deadZone = 0.2f;

        /// <summary>
        /// Static, so a timed rumble on one controller sets the countdown for all of them; Update
        /// only counts it down on controllers whose isRumbling flag is set.
        /// </summary>
        public static double RumbleTime = 0;
        #endregion

        #region Helper region

        private static bool Connected = false;

        #endregion

        PlayerIndex playerIndex;
        public Controller(PlayerIndex player)
        {
            playerIndex = player;
        }

        #region Class Members
        public bool IsConnected()
        {
            return curGamePadState.IsConnected;
        }

        /// <summary>
        /// Falls back to "Anonymous" when no gamer is signed in on this slot.
        /// </summary>
        public string GamerName()
        {
            string name = "Anonymous";
            if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[playerIndex] != null)
            {
                name = Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[playerIndex].Gamertag;
            }

            return name;
        }


        /// <summary>
        /// Call once per frame before reading input; press and release checks compare against the
        /// state captured on the previous call.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // The countdown only runs while rumbling, so an untimed Rumble call with RumbleTime at
            // 0 is stopped on the next Update.
            if (isRumbling)
            {
                if(Controller.RumbleTime > 0)
                Controller.RumbleTime -= gameTime.ElapsedGameTime.TotalSeconds;

                if (Controller.RumbleTime <= 0)
                {
                    this.StopRumble();
                    isRumbling = false;
                }
            }

            // The previous state is copied before polling so ButtonPress and JoystickAxisPressed
            // see exactly one frame of change.
            lastGamePadState = new GamePadState(curGamePadState.ThumbSticks, curGamePadState.Triggers, curGamePadState.Buttons, curGamePadState.DPad);
            curGamePadState = GamePad.GetState(playerIndex);
        }

        /// <summary>
        /// Same polling as the timed overload but never advances or stops rumble.
        /// </summary>
        public void Update()
        {
            lastGamePadState = new GamePadState(curGamePadState.ThumbSticks, curGamePadState.Triggers, curGamePadState.Buttons, curGamePadState.DPad);
            curGamePadState = GamePad.GetState(playerIndex);
        }


        #region GamePad Controls Region
        /// <summary>
        /// Returns where the button is curently down
        /// </summary>
        /// <param name="button">The button you wish to test</param>
        /// <returns>true for button is down; false otherwise</returns>
        public bool ButtonDown(Buttons button)
        {
            return curGamePadState.IsButtonDown(button);
        }

        /// <summary>
        /// Returns true if the state of the button has changed since the last Update call and the button is now pressed.
        /// </summary>
        /// <param name="button">The button you wish to test</param>
        /// <returns>true for press; false otherwise</returns>
        public bool ButtonPress(Buttons button)
        {
            if (!lastGamePadState.IsButtonDown(button) && curGamePadState.IsButtonDown(button))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the state of the button has changed since the last Update call and the button is now released.
        /// </summary>
        /// <param name="button">The button you wish to test</param>
        /// <returns>true for release; false otherwise</returns>
        public bool ButtonReleased(Buttons button)
        {
            if (lastGamePadState.IsButtonDown(button) && !curGamePadState.IsButtonDown(button))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// sets the controller to vibrate at the specified intensity
        /// </summary>
        /// <param name="leftMotorIntensity">left motor intensity</param>
        /// <param name="RightMotorIntensity">right motor intensity</param>
        public void Rumble(float leftMotorIntensity, float RightMotorIntensity)
        {
            GamePad.SetVibration(this.playerIndex, leftMotorIntensity, RightMotorIntensity);
            isRumbling = true;
        }

        /// <summary>
        /// sets the controller to vibrate at the specified intensity for the specified time
        /// </summary>
        /// <param name="leftMotorIntensity">left motor intensity</param>
        /// <param name="RightMotorIntensity">right motor intensity</param>
        /// <param name="rumbleTime">rumble time</param>
        public void Rumble(float leftMotorIntensity, float RightMotorIntensity, double rumbleTime)
        {
            GamePad.SetVibration(this.playerIndex, leftMotorIntensity, RightMotorIntensity);
            Controller.RumbleTime = rumbleTime;
            isRumbling = true;
        }

        /// <summary>
        /// stops the controller from vibrating
        /// </summary>
        public void StopRumble()
        {
            // Only sends the zero vibration if this instance started a rumble.
            if (isRumbling)
            {
                GamePad.SetVibration(this.playerIndex, 0.0f, 0.0f);
                isRumbling = false;
            }
        }


        /// <summary>
        /// Determines if a thumb stick was pressed passed the threshold in a specified direction
        /// </summary>
        /// <param name="thumbStick">
        /// The thumb stick to test
        /// </param>
        /// <param name="dir">The direction far enough passed the threshold</param>
        /// <returns>true if so; false otherwise</returns>
        public bool JoystickAxisPressed(ThumbStick thumbStick, ThumbStickDirection dir)
        {
            bool result = false;

            if (thumbStick == ThumbStick.Left)
            {
                switch (dir)
                {
                    case ThumbStickDirection.Down:
                        if (curGamePadState.ThumbSticks.Left.Y <= -0.5f && lastGamePadState.ThumbSticks.Left.Y > -0.5f)
                        {
                            result = true;
                        }
                        break;
                    case ThumbStickDirection.Up:
                        if (curGamePadState.ThumbSticks.Left.Y >= 0.5f && lastGamePadState.ThumbSticks.Left.Y < 0.5f)
                        {
                            result = true;
                        }
                        break;
                    case ThumbStickDirection.Left:
                        if (curGamePadState.ThumbSticks.Left.X <= -0.5f && lastGamePadState.ThumbSticks.Left.X > -0.5f)
                        {
                            result = true;
                        }
                        break;
                    case ThumbStickDirection.Right:
                        if (curGamePadState.ThumbSticks.Left.X >= 0.5f && lastGamePadState.ThumbSticks.Left.X < 0.5f)
                        {
                            result = true;
                        }
                        break;
                }
            }
            else
            {
                switch (dir)
                {
                    case ThumbStickDirection.Down:
                        if (curGamePadState.ThumbSticks.Right.Y <= -0.5f && lastGamePadState.ThumbSticks.Right.Y > -0.5f)
                        {
                            result = true;
                        }
                        break;
                    case ThumbStickDirection.Up:
                        if (curGamePadState.ThumbSticks.Right.Y >= 0.5f && lastGamePadState.ThumbSticks.Right.Y < 0.5f)
                        {
                            result = true;
                        }
                        break;
                    case ThumbStickDirection.Left:
                        if (curGamePadState.ThumbSticks.Right.X <= -0.5f && lastGamePadState.ThumbSticks.Right.X > -0.5f)
                        {
                            result = true;
                        }
                        break;
                    case ThumbStickDirection.Right:
                        if (curGamePadState.ThumbSticks.Right.X >= 0.5f && lastGamePadState.ThumbSticks.Right.X < 0.5f)
                        {
                            result = true;
                        }
                        break;
                }
            }


            return result;
        }

        /// <summary>
        /// Computes the angle of the thumb stick.
        /// </summary>
        /// <param name="thumb">Thumb stick to test (left or right)</param>
        /// <returns>the angle</returns>
        public float getThumbStickDirection(ThumbStick thumb)
        {

            if (thumb == ThumbStick.Left)
            {

                return Maths.angle(new Vector2(0, 0), this.curGamePadState.ThumbSticks.Left, true);
            }

            return Maths.angle(new Vector2(0, 0), this.curGamePadState.ThumbSticks.Right, true);
        }

        /// <summary>
        /// calls distance on the backing vector to (0,0) and returns the result
        /// </summary>
        /// <param name="thumb">Thumb stick to test (left or right)</param>
        /// <returns>the distance between the backing vector and (0,0)</returns>
        public float getThumbStickForce(ThumbStick thumb)
        {

            if (thumb == ThumbStick.Left)
            {

                return Maths.distance(new Vector2(0, 0), this.curGamePadState.ThumbSticks.Left);
            }

            return Maths.distance(new Vector2(0, 0), this.curGamePadState.ThumbSticks.Right);
        }
        #endregion

        #endregion

        #region STATIC HELPERS
        /// <summary>
        /// Returns the index of the first connected player whose button was pressed this frame, or
        /// -1 if none; lower indices win ties.
        /// </summary>
        public static int GenericButtonPress(Buttons button)
        {
            for (int i = 0; i < GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i] != null && GameManager.Players[i].controller.IsConnected())
                {
                    if (GameManager.Players[i].controller.ButtonPress(button))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public static int GenericButtonReleased(Buttons button)
        {
            for (int i = 0; i < GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i] != null && GameManager.Players[i].controller.IsConnected())
                {
                    if (GameManager.Players[i].controller.ButtonReleased(button))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public static int GenericButtonDown(Buttons button)
        {
            for (int i = 0; i < GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i] != null && GameManager.Players[i].controller.IsConnected())
                {
                    if (GameManager.Players[i].controller.ButtonDown(button))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public static int GenericJoystickAxisPressed(ThumbStick thumbStick, ThumbStickDirection dir)
        {
            for (int i = 0; i < GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i] != null && GameManager.Players[i].controller.IsConnected())
                {
                    if (GameManager.Players[i].controller.JoystickAxisPressed(thumbStick, dir))
                    {

                        return i;
                    }
                }

            }
            return -1;
        }
        #endregion


    }
}
