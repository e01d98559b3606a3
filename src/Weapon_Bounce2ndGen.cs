/*
 * Fires bouncing shots whose damage, bounce count, speed and reload time depend on the owner's
 * weapon level. KeyDown picks the level's stats on every call, then fires one
 * Projectile_BounceShot if CooldownTimer has run out and restarts the timer from Cooldown. Update
 * runs the base update and ends the short controller rumble.
 */
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Weapon_Bounce2ndGen : Weapon
    {
        #region attributes

        private bool AltFire;
        private int SoundRand;
        private float Damage;
        private int Bounces;
        private float Speed;

        #endregion

        #region constructor
        public Weapon_Bounce2ndGen(Player owner)
            : base(owner)
        {
            // Replaced by the level's value on the first KeyDown.
            Cooldown = 0.5;
            // Speed used until level 2 or 3 sets a higher value; the level 1 case assigns none and
            // leaves Speed as it stands.
            Speed = 18f;
            AltFire = false;
            this.WeaponRumbleCoolDown = 0.15;
        }
        #endregion

        #region methods
        public override void PlaySound() { }

        public override void ResetWeaponRumbleCooldown()
        {
            WeaponRumbleCoolDown = 0.15;
        }

        public override void Rumble(float left, float right)
        {
            this.isRumbling = true;
            Owner.controller.Rumble(left, right);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Stops the controller 0.15 s after Rumble was called and rearms the timer for the
            // next rumble.
            if (this.isRumbling)
            {
                if (WeaponRumbleCoolDown > 0)
                {
                    WeaponRumbleCoolDown -= gameTime.ElapsedGameTime.TotalSeconds;
                }
                if (WeaponRumbleCoolDown <= 0)
                {
                    Owner.controller.StopRumble();
                    this.isRumbling = false;
                    this.ResetWeaponRumbleCooldown();
                }
            }
        }

        public override void KeyDown()
        {
            //Stats depend on the weapon level
            switch (Owner.WeaponLevel)
            {
                case 1:
                    Damage = 0.5f;
                    Cooldown = 0.3;
                    Bounces = 8;
                    break;
                case 2:
                    Damage = 0.7f;
                    Cooldown = 0.3;
                    Bounces = 12;
                    Speed = 23f;
                    break;
                case 3:
                    Damage = 0.9f;
                    Cooldown = 0.25;
                    Bounces = 16;
                    Speed = 28f;
                    break;
            }

            // The stats are set before this check, so a level change applies to the very next
            // shot.
            if (CooldownTimer > 0)
            {
                return;
            }

            // Cooldown is the reload interval and CooldownTimer its countdown; at level 3 this
            // allows one shot every 0.25 s.
            CooldownTimer = Cooldown;
            Projectile_BounceShot projectile = new Projectile_BounceShot(Owner, Owner.Avatar.FiringLocation, Bounces, Speed, Damage);
            GameManager._audio.PlaySound("Glaive", 0.1f);
            EntityManager.AddProjectileEntity(projectile);
            Owner.controller.Rumble(0.1f, 0.1f, 0.15f);
        }
        #endregion
    }
}
