/*
 * Defines a released projectile that copies an enemy's animation, draws it turned to match its
 * Direction, and passes a hit to the base handler only on the hit whose count equals the owner's
 * weapon level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_TandemRelease : ProjectileEntity
    {
        public float rotation;
        int HitCount;

        public Projectile_TandemRelease(Player owner, Vector2 location, AnimationFlyWeight EnemyFlyWeight, float rot)
            : base(owner, location)
        {            
            AnimationFlyWeight = new AnimationFlyWeight(EnemyFlyWeight);
            rotation = rot;            
        }

        public override void OnHit()
        {
            HitCount += 1;
            // Uses ==, so at weapon level 3 the base handler runs on the third hit only, and later
            // hits never reach it.
            if (HitCount == Owner.WeaponLevel)
                base.OnHit();
        }
        public override void Draw(GameTime gameTime)
        {
            AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Microsoft.Xna.Framework.Color.White, 1, Direction + MathHelper.PiOver2 * 3);
        }
    }
}
