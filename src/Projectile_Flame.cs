/*
 * Defines a short-lived flame projectile that removes itself after a quarter second of game time
 * and whose hit handler does nothing.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
namespace DvS
{
    public class Projectile_Flame :ProjectileEntity
    {
        float life = 0.25f;
        public Projectile_Flame(Player owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_Flame");
            Location = Location - AnimationFlyWeight.SpriteMiddle;
        }
        public override void Update(GameTime gameTime)
        {
            // Life is reduced before the base update, so the base update still runs on the frame
            // the flame is removed.
            life -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            base.Update(gameTime);
            if (life <= 0)
            {
                EntityManager.Remove(this);
            }
        }
        public override void OnHit()
        {
        }
    }
}
