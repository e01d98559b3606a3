/*
 * Sprays acid projectiles in random directions on each KeyDown and lets the tracked ones go on
 * KeyReleased or UnEquip. With a zero cooldown, every KeyDown finds the timer at or below zero and
 * spawns two shots. Each shot is registered with EntityManager and kept in ListOfProjectile.
 * KeyReleased and UnEquip mark each listed shot active and empty the list, so later calls leave
 * those shots alone.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_AcidFire : Weapon
    {
        public bool isHeldDown;
        public Weapon_AcidFire(Player owner) : base(owner)
        {
            this.Cooldown = 0.0;
        }
        private Projectile_AcidFire projectile;
        private List<Projectile_AcidFire> ListOfProjectile = new List<Projectile_AcidFire>();

        public override void Update(GameTime gameTime)
        {
            if (this.CooldownTimer > 0)
                this.CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
        }
        public override void UnEquip()
        {
            for (int i = 0; i != ListOfProjectile.Count; i++)
            {
                ListOfProjectile[i].isActive = true;
            }
            ListOfProjectile.Clear();
        }
        public override void KeyDown()
        {
            if (this.CooldownTimer <= 0)
            {
                // The direction is uniform over a full turn, 0 to 2π radians. The last argument
                // lies between 0.5 and 1.0; for example, a draw of 0.4 gives 0.7.
                projectile = new Projectile_AcidFire(this.Owner, this.Owner.Avatar.FiringLocation, (float)(2  * Math.PI) * (float)Maths.random.NextDouble(), 0.5f + (float)Maths.random.NextDouble() * 0.5f);
                this.CooldownTimer = Cooldown;
                EntityManager.AddProjectileEntity(projectile);
                ListOfProjectile.Add(projectile);
                projectile = new Projectile_AcidFire(this.Owner, this.Owner.Avatar.FiringLocation, (float)(2 * Math.PI) * (float)Maths.random.NextDouble(), 0.5f + (float)Maths.random.NextDouble() * 0.5f);
                this.CooldownTimer = Cooldown;
                EntityManager.AddProjectileEntity(projectile);
                ListOfProjectile.Add(projectile);
            }
        }
        public override void KeyReleased()
        {
            for (int i = 0; i != ListOfProjectile.Count; i++)
            {
                ListOfProjectile[i].isActive = true;
            }
            ListOfProjectile.Clear();
        }
    }
}
