/*
 * Sprays five flame projectiles per KeyDown from the owner's firing location whenever the cooldown
 * timer is not positive, and restarts a 0.07 s cooldown.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_Flamethrower : Weapon
    {
        private Random rand;

        public Weapon_Flamethrower(Player owner) : base(owner)
        {
            this.Cooldown = 0.07;
            this.rand = new Random();
        }

        public override void KeyDown()
        {
            if (CooldownTimer > 0) return;
            CooldownTimer = Cooldown;
            for (int i = 0; i< 5;i++)
            {
                // Directions run from 243° to about 294.6° (0.9 rad of spread), and the last
                // argument runs from 10 to 11.5.
                Projectile_Flame Flame = new Projectile_Flame(Owner, Owner.Avatar.FiringLocation, (270 - 27) * (float)(Math.PI / 180) + ((float)Maths.random.NextDouble() * 0.9f), 10 + ((float)Maths.random.NextDouble() * 1.5f));
                EntityManager.AddProjectileEntity(Flame);
            }
        }
    }
}
