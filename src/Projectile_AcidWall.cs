/*
 * Defines a projectile that loads its animation by a fixed name and leaves movement and drawing to
 * the base class.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_AcidWall : ProjectileEntity
    {
        public float Health = 1f;
        public Projectile_AcidWall(Player owner, Vector2 location, float direction, float speed)
                    : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_AcidWall");
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void OnHit()
        {
            // Any call of this handler takes the projectile out of the entity manager, so it lasts
            // for a single hit.
            EntityManager.Remove(this);

        }
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
    }
}
