/*
 * A turret that loads its own animation and hit points, animates itself each Update and computes
 * the same hit-flash Fade as the boss body. Its normal Draw is empty; the owner draws it through
 * SecretDraw, so it can be layered above the beams.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
   public class BossHitBox : EnemyEntity
    {
        public BossHitBox(string spriteName,float hitpoints): base()
        {
            AnimationFlyWeight = new AnimationFlyWeight(spriteName);
            health = hitpoints;
        }

        public override void Update(GameTime gameTime)
        {
            AnimationFlyWeight.Update(gameTime, 1f);
            // Same hit-flash fade as the boss body, driven by flickerValue and flickerFrames.
            if (health != mHealth && flickerFrames > 0)
            {
                flickerValue -= (1000 / 4) * 6.5;
                Fade = (float)flickerValue % 1000 / 1000f;
                flickerFrames -= 1;
            }
            else
                Fade = 1;
        }

        public override void Draw(GameTime gameTime)
        {
        }

        /// <summary>
        /// Tints the sprite red by scaling green and blue with Fade.
        /// </summary>
        public void SecretDraw(GameTime gameTime)
        {
            Color flashRed = new Color(255, (int)(255 * Fade), (int)(255 * Fade), 255);
            AnimationFlyWeight.Draw(gameTime, Location, SpriteEffects.None, 1f,flashRed,scale);
        }

    }
}
