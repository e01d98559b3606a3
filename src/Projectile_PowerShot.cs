/*
 * A slow enemy power shot of speed 1.5 with no owner set, using the PowerShot13 animation.
 */
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Projectile_PowerShot : ProjectileEntity
    {
        private Entity Target;
        private float charges;
        public double timeToDisappear = 10.0d;
        public Projectile_PowerShot(EnemyEntity owner, Vector2 location, float dir, GameTime gameTime)
            : base(location, dir, 1.5f)
        {
            // A float copy taken when the shot is made, so later changes to the enemy's charges
            // leave it unchanged.
            charges = owner.charges;

            AnimationFlyWeight = new AnimationFlyWeight("PowerShot13");
            Location -= AnimationFlyWeight.SpriteMiddle;
        }
    }
}
