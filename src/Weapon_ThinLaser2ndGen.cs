/*
 * Fires Projectile_ThinLaser beams whose thickness grows with the weapon level. KeyPress fires one
 * when CooldownTimer has run out and restarts the timer from Cooldown, which is 0. KeyDown fires
 * one on every call with no cooldown check. Update only counts CooldownTimer down.
 */
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Weapon_ThinLaser2ndGen : Weapon
    {
        #region attributes
        
        /// <summary>
        /// Beam thickness for levels 1 to 3, indexed by level minus one: 8, 16 and 32.
        /// </summary>
        int[] LaserThickness = new int[] { 8, 16, 32 };

        #endregion

        #region constructor
        public Weapon_ThinLaser2ndGen (Player owner) : base(owner)
        {
            this.Cooldown = 0;
        }
        #endregion

        #region methods
        /// <summary>
        /// Decrements and holds CoolDown
        /// </summary>
        /// <param name="gameTime">Time Delta</param>
        public override void Update(GameTime gameTime)
        {
            if (CooldownTimer > 0)
            {
                CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
            }
        }

        /// <summary>
        /// Creates the Projectile_ThinLaser
        /// </summary>
        public override void KeyPress()
        {
            if (CooldownTimer > 0)
            {
                return;
            }

            int theLaserThickness = LaserThickness[Owner.WeaponLevel - 1];
            Projectile_ThinLaser projectile = new Projectile_ThinLaser(Owner, 0, theLaserThickness);

            EntityManager.AddProjectileEntity(projectile);
            // With Cooldown at 0 the timer stays at 0, so the next press is not delayed.
            this.CooldownTimer = this.Cooldown;
        }

        public override void KeyDown()
        {
            // Each call adds a new beam of the level's thickness, independent of CooldownTimer.
            int theLaserThickness = LaserThickness[Owner.WeaponLevel - 1];
            Projectile_ThinLaser projectile = new Projectile_ThinLaser(Owner, 0, theLaserThickness);

            EntityManager.AddProjectileEntity(projectile);
        }
        public override void UnEquip() { }
        public override void KeyReleased() { }
        #endregion
    }
}
