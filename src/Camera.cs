using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// Full-screen colour flash over everything, menus included. Times are in milliseconds of
    /// game time; Update counts the flash down and DrawFlash draws it into the SpriteBatch that
    /// GameManager.DrawRest already has open with NonPremultiplied blending.
    /// </summary>
    public static class Camera
    {
        /// <summary>
        /// Milliseconds left of the current flash; 0 when no flash is showing.
        /// </summary>
        public static double FlashTimeLeft;

        private static double flashDuration;
        private static Color flashColor;
        private static bool flashFadeOut;
        private static bool flashFadeIn;

        public static void Initialize()
        {
            FlashTimeLeft = 0;
        }

        /// <summary>
        /// Covers the screen in color for duration milliseconds, replacing any flash still
        /// showing. fadeOut makes it fade away towards the end and fadeIn makes it build up from
        /// nothing; with both it peaks halfway (the bosses' 5 s white-out), with only fadeOut it
        /// starts solid (the title's 250 ms black cut), and with neither it stays solid.
        /// </summary>
        public static void flash(int duration, Color color, bool fadeOut, bool fadeIn)
        {
            flashDuration = duration;
            FlashTimeLeft = duration;
            flashColor = color;
            flashFadeOut = fadeOut;
            flashFadeIn = fadeIn;
        }

        public static void Update(GameTime gameTime)
        {
            if (FlashTimeLeft > 0)
            {
                FlashTimeLeft -= gameTime.ElapsedGameTime.TotalMilliseconds;
                if (FlashTimeLeft < 0)
                {
                    FlashTimeLeft = 0;
                }
            }
        }

        public static void DrawFlash(GameTime gameTime)
        {
            if (FlashTimeLeft <= 0)
            {
                return;
            }

            // progress runs from 0 when the flash starts to 1 when it ends.
            float progress = 1f - (float)(FlashTimeLeft / flashDuration);
            float strength = 1f;
            if (flashFadeIn && flashFadeOut)
            {
                strength = progress < 0.5f ? progress * 2f : (1f - progress) * 2f;
            }
            else if (flashFadeOut)
            {
                strength = 1f - progress;
            }
            else if (flashFadeIn)
            {
                strength = progress;
            }

            // Straight alpha, as the batch blends NonPremultiplied.
            GameManager.DrawRectangle(gameTime, Vector2.Zero, new Vector2(1280, 720), new Color(flashColor.R, flashColor.G, flashColor.B, (int)(flashColor.A * strength)));
        }
    }
}
