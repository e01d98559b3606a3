/*
 * Charges a shot that sits on its owner and grows, then fires it along the owner's heading with
 * falling speed. While it charges, Update pins it to the owner's sprite middle and adds elapsed
 * milliseconds to matureAmount, which also sets the drawn scale. At 510 it takes the owner's
 * direction and switches to the Shoot animation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace DvS
{
    public class Projectile_ExcaliburLanvoroShot : ProjectileEntity
    {
        float matureAmount = 10;
        bool mature = false;
        Entity owned;
        public Projectile_ExcaliburLanvoroShot(Vector2 location, float direction, float speed, Entity own)
            : base(location-new Vector2(32,32), direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("ExcaliburShot");
            owned = own;
        }
        public override void Update(GameTime gameTime)
        {
            AnimationFlyWeight.Update(gameTime, 1);
            if (!mature)
            {
                Location = owned.Location + owned.AnimationFlyWeight.SpriteMiddle - new Vector2(32, 32);
                matureAmount += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Charging starts from 10, so it takes about 500 ms of game time, and scale grows
                // from 10/510 ≈ 0.02 to 1.
                if (matureAmount >= 255 * 2)
                {
                    Direction = owned.Direction;
                    matureAmount = 255 * 2;
                    mature = true;
                    Speed = 25;
                    AnimationFlyWeight.gotoAnim("Shoot",false);
                }
                scale = matureAmount / 510;
            }
            else
            {
                Location += Maths.pointOnACircle(Speed, Direction);
                // After launch, Speed falls by 20 units per second from its starting value of 25.
                Speed -= 20 * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
        }
        public override void Draw(GameTime gameTime)
        {
            // The draw point moves inward by SpriteMiddle times (1 - scale), so at scale 0.5 it
            // shifts by half of SpriteMiddle. Fade dims green and blue, which tints the shot red.
            AnimationFlyWeight.Draw(gameTime, Location + AnimationFlyWeight.SpriteMiddle * new Vector2(1-scale,1-scale), SpriteEffects.None, 1, new Color(255, (int)(255 * Fade), (int)(255 * Fade), 255),scale);
        }
    }
}
