/*
 * Defines a flamethrower projectile that loads its animation by name, leaves movement to the base
 * class, and takes itself out of the entity manager whenever its hit handler runs.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_Flamethrower : ProjectileEntity
    {
       private double LifeTime;

        public Projectile_Flamethrower(Player owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_Flamethrower");
        }
        public override void OnHit()
        {
            EntityManager.Remove(this);
        }
        public void SetLifeTime(double lifetime)
        {
            LifeTime = lifetime;
        }
    }
}
