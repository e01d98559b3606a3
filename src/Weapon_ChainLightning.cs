/*
 * Fires one chain-lightning projectile from the owner's firing location when the cooldown timer is
 * not positive, then restarts the 0.7 s cooldown.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_ChainLightning : Weapon
    {
        public Weapon_ChainLightning(Player owner) : base(owner)
        {
            this.Cooldown = 0.7;
        }
        public override void KeyDown()
        {
            if (CooldownTimer > 0) return;

            CooldownTimer = Cooldown;
            // 270 degrees in radians, about 4.71.
            Projectile_ChainLightning zigzag = new Projectile_ChainLightning(Owner, Owner.Avatar.FiringLocation, 270 * (float)(Math.PI / 180), 20);
            EntityManager.AddProjectileEntity(zigzag);
        }
    }
}
