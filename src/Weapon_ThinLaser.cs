/*
 * Fires eight thin lasers at once on a key press and removes them on release or unequip. Each
 * laser receives its index and the total of eight, and the 0.8 s cooldown runs down in Update.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_ThinLaser : Weapon
    {
        private List<Projectile_ThinLaser> projectiles;

        public Weapon_ThinLaser(Player owner)
            : base(owner)
        {
            this.Cooldown = 0.8;
            projectiles = new List<Projectile_ThinLaser>();
        }

        public override void Update(GameTime gameTime)
        {
            if (CooldownTimer > 0)
                CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
        }
        public override void KeyPress()
        {
            // The list is emptied before the cooldown check, so after a press during cooldown the
            // next release removes nothing.
            projectiles.Clear();
            if (CooldownTimer > 0) return;

            for (int i = 0; i < 8; i++)
            {
                projectiles.Add(new Projectile_ThinLaser(this.Owner, i, 8));
                // Because the list was just cleared, projectiles[i] is the laser added on this
                // pass.
                EntityManager.AddProjectileEntity(projectiles[i]);
            }
            CooldownTimer = Cooldown;
        }
        public override void KeyDown()
        {
           
        }
        public override void UnEquip()
        {
            foreach (Projectile_ThinLaser a in projectiles)
            {
                EntityManager.Remove(a);
            }
        }
            public override void KeyReleased()
        {
            foreach (Projectile_ThinLaser a in projectiles)
            {
                EntityManager.Remove(a);
            }
        }
    }
}
