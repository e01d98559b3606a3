using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_GravityShot : Weapon
    {
        public Weapon_GravityShot(Player owner) : base(owner)
        {
            this.Cooldown = 0.4;
        }
        public override void KeyDown()
        {
            // The cooldown only blocks firing here, since this class has no Update of its own to
            // count CooldownTimer down.
            if (this.CooldownTimer > 0) //this is for use of the cool-down
                return;
            this.CooldownTimer = this.Cooldown; //this is for use of the cool-down
            // The angle 270 degrees in radians aims straight up the screen, at speed 25.
            Projectile_GravityShot ActualProjectile = new Projectile_GravityShot(this.Owner, this.Owner.Avatar.FiringLocation, 270 * (float)(Math.PI / 180), 25); //Small warning: you MUST aim the projectile so it does not collide with the player immediately
            EntityManager.AddProjectileEntity(ActualProjectile);
        }



    }
}
