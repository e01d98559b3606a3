using Microsoft.Xna.Framework;

namespace DvS
{
    //Type: Harpoon
    //The Hooker's weapon: fires a harpoon straight across the screen at the player.
    public class EnemyWeapon_Harpoon : EnemyWeapon
    {
        public EnemyWeapon_Harpoon(EnemyEntity owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The boss's chain-pull sound, which goes with the harpoon.
        /// </summary>
        public override void PlaySound()
        {
            GameManager._audio.PlaySound("Chainpull_Boss", 0.5f);
        }

        /// <summary>
        /// Fires left or right, whichever way the closest active player is.
        /// </summary>
        public override void Fire()
        {
            Fire(AIHelper.FindDirectionClosestPlayerX(Owner.FiringLocation));
        }

        /// <summary>
        /// The harpoon is drawn facing right only for a dir of exactly 0 and mirrored otherwise, so
        /// dir should be 0 or Pi. Shots wait out the Cooldown.
        /// </summary>
        public override void Fire(float dir)
        {
            if (CooldownTimer > 0)
                return;

            CooldownTimer = Cooldown;
            Projectile_EnemyHarpoon projectile = new Projectile_EnemyHarpoon(Owner.FiringLocation, dir);
            EntityManager.AddEnemyProjectileEntity(projectile);
            PlaySound();
        }
    }
}
