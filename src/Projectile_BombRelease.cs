/*
 * Shows an enemy's animation as a zero-speed projectile facing dir, using a new AnimationFlyWeight
 * built from the enemy's. Setting draw to false stops both drawing and updating. suckedIn picks
 * between the base drawing and a rotated draw, and blocks hits while it is true.
 */
#region Using Statements
using System;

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
    public class Projectile_BombRelease : ProjectileEntity
    {
        public Projectile_BombRelease(Player owner, Vector2 location, AnimationFlyWeight EnemyFlyWeight, float dir) : base (owner, location, dir, 0)
        {
            AnimationFlyWeight = new AnimationFlyWeight(EnemyFlyWeight);
        }

        public bool draw = true;
        public bool suckedIn = true;

        public override void Draw(GameTime gameTime)
        {
            if (draw)
            {
                if (!suckedIn)
                {
                    // Once released, the sprite is drawn turned by Direction plus 1.5π radians.
                    AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Color.White, 1, Direction + (float)(Math.PI * 1.5));
                }
                else
                {
                     base.Draw(gameTime);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (draw)
            {
                base.Update(gameTime);
            }
        }

        public override void OnHit()
        {
            // Hits are ignored while suckedIn is true, and it starts true.
            if (!suckedIn)
            {
                base.OnHit();
            }
        }
    }
}
