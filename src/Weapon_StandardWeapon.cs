/*
 * Fires a single standard shot along 270 degrees whenever KeyDown finds the cooldown expired.
 * Update counts the 0.4 s timer down by elapsed seconds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    /// <summary>
    /// Create a weapon that will fire every 0.4 seconds.
    /// </summary>
    public class Weapon_StandardWeapon : Weapon
    {
        public Weapon_StandardWeapon(Player owner) : base(owner)
        {
            this.Cooldown = 0.4;
        }

        public override void Update(GameTime gameTime)
        {
            if (this.CooldownTimer > 0)
                this.CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
        }
        /// <summary>
        /// Fires projectile every 0.4 seconds.
        /// </summary>
        public override void KeyDown()
        {
            // The timer can drop below zero by part of a frame, so the gap between shots is 0.4 s
            // rounded up to whole Updates.
            if (this.CooldownTimer > 0)return;

            Projectile_StandardShot ActualProjectile = new Projectile_StandardShot(this.Owner, this.Owner.Avatar.FiringLocation, "Projectile", 270 * (float)(Math.PI/180));
            this.CooldownTimer = this.Cooldown;
            EntityManager.AddProjectileEntity(ActualProjectile);
        }



    }
}
