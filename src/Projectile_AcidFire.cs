/*
 * Defines a projectile that starts inactive and non-collidable, uses the
 * Projectile_HowToTrainYourDragon animation, and is centred on its spawn point by subtracting the
 * sprite's middle. Each Update runs the base update, and from the moment isActive becomes true it
 * calls OnHit every frame, which defers to the base handling.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace DvS
{
    public class Projectile_AcidFire : ProjectileEntity
    {
        public Projectile_AcidFire(Player owner, Vector2 location, float direction, float speed) : base (owner, location, direction, speed) 
        {
            isActive = false;
            Collidable = false;
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_HowToTrainYourDragon");
            Location -= AnimationFlyWeight.SpriteMiddle;
        }

        public override void OnHit()
        {
            base.OnHit();
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (isActive)
            {
                OnHit();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
    }
}
