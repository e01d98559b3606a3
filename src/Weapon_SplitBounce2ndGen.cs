/*
 * Fires a pair of Projectile_SplitBounce shots in opposite directions from a point offset from the
 * player, on a 10 s cooldown. KeyPress spawns them only when Cooldown is 0 and then restarts it.
 * Update ends the controller rumble after 0.2 s, runs the base update and counts Cooldown down to
 * 0.
 */
using System;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Weapon_SplitBounce2ndGen : Weapon
    {
        #region Attributes

        private Vector2 location;
        private bool owned = true;
        private bool owned2 = true;
        private float effect = 1;

        #endregion

        #region constructor

        public Weapon_SplitBounce2ndGen(Player owner)
            : base(owner)
        {
            this.WeaponRumbleCoolDown = 0.2;
            // The weapon starts on its full cooldown, so the first pair can be fired after 10 s.
            Cooldown = 10;
        }

        #endregion

        #region Methods

        public override void KeyPress()
        {
            if (Cooldown > 0)
            {
                return;
            }

            // The spawn point is offset by 100 in x and 50 in y from Avatar.Location, not from the
            // firing location.
            location = new Vector2(Owner.Avatar.Location.X + 100, Owner.Avatar.Location.Y + 50);

            // Directions 2π and π are half a turn apart, so the two shots leave in opposite
            // directions along the same line.
            Projectile_SplitBounce proj = new Projectile_SplitBounce(Owner, location, 2 * (float)Math.PI, 10);
            Projectile_SplitBounce proj2 = new Projectile_SplitBounce(Owner, location, (float)Math.PI, 10);

            EntityManager.AddProjectileEntity(proj);
            EntityManager.AddProjectileEntity(proj2);

            ResetCoolDown();

            Owner.controller.Rumble(0.2f, 0.2f, 0.2f);
        }

        public override void ResetWeaponRumbleCooldown()
        {
            WeaponRumbleCoolDown = 0.2;
        }

        public override void Rumble(float left, float right)
        {
            this.isRumbling = true;
            Owner.controller.Rumble(left , right);
        }


        public override void Update(GameTime gameTime)
        {
            // Stops the rumble started by Rumble once 0.2 s has passed and rearms the timer.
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

            base.Update(gameTime);

            // Clamping at 0 keeps KeyPress's Cooldown > 0 test exact.
            if (Cooldown > 0)
            {
                Cooldown -= gameTime.ElapsedGameTime.TotalSeconds;

            }
            else if (Cooldown <= 0f)
            {
                Cooldown = 0;
            }
        }

        public override void ResetCoolDown()
        {
            Cooldown = 10;
        }

        public override double GetMaxCoolDown()
        {
            return 10;
        }

        public override void UnEquip() { }
        public override void KeyDown() { }
        #endregion
    }
}
