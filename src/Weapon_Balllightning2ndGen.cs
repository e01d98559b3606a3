/*
 * Fires a fan of ball lightning projectiles that widens with the owner's weapon level, and counts
 * down both the fire cooldown and the controller rumble. KeyDown only fires once Update has
 * lowered CooldownTimer to zero or below. Each level method reads the avatar's firing point,
 * queues projectiles with EntityManager, rumbles the controller and plays the shared sound. The
 * Rumble override and Update share isRumbling and WeaponRumbleCoolDown to stop vibration once its
 * time runs out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace DvS
{
    public class Weapon_Balllightning2ndGen : Weapon
    {
        private int SoundRand;
        private Vector2 FiringLocation = new Vector2();
        SoundEffect flamethrower;
        SoundEffectInstance fti;

        /// <summary>
        /// Seconds between shots; at 60 frames per second, Update brings it back to zero after
        /// about 30 frames.
        /// </summary>
        private double WeaponCooldown = 0.5;

        public Weapon_Balllightning2ndGen(Player owner)
            : base(owner)
        {
            flamethrower = GameManager._Content.Load<SoundEffect>("Sounds\\Flame1_Loopable");
            fti = flamethrower.CreateInstance();
            // Seeds the rumble countdown with the same 0.15 s that ResetWeaponRumbleCooldown
            // restores.
            WeaponRumbleCoolDown = 0.15d;
        }

        public override void KeyDown()
        {
            if (CooldownTimer <= 0)
            {
                // The timer is reset before the level check, so a level outside 1 to 3 still
                // spends the cooldown but fires nothing.
                CooldownTimer = WeaponCooldown;
                switch (Owner.WeaponLevel)
                {
                    case 1:
                        KeyDownLv1();
                        break;
                    case 2:
                        KeyDownLv2();
                        break;
                    case 3:
                        KeyDownLv3();
                        break;

                }
            }

        }
        public override void PlaySound()
        {
            GameManager._audio.PlaySound("Lightning_Balls",0.5f);
        }

        public void KeyDownLv1()
        {

            FiringLocation.Y = Owner.Avatar.FiringLocation.Y;
            FiringLocation.X = Owner.Avatar.FiringLocation.X;

            // 3π/2 radians is 270 degrees; every level fires this centre shot, and every ball gets
            // ID 401.
            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, FiringLocation, 3 * (float)Math.PI / 2f) { ID = 401 });
            Owner.controller.Rumble(0.15f, 0.15f, 0.15);
            PlaySound();

        }
        public void KeyDownLv2()
        {
            FiringLocation.Y = Owner.Avatar.FiringLocation.Y;
            FiringLocation.X = Owner.Avatar.FiringLocation.X;

            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, FiringLocation, 3 * (float)Math.PI / 2f) { ID = 401 });
            // Side shots offset by ±0.15π (27 degrees), landing at 243 and 297 degrees.
            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, Owner.Avatar.FiringLocation, 3 * (float)Math.PI / 2f - 0.15f * (float)Math.PI) { ID = 401 });
            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, Owner.Avatar.FiringLocation, 3 * (float)Math.PI / 2f + 0.15f * (float)Math.PI) { ID = 401 });
            Owner.controller.Rumble(0.15f, 0.15f, 0.15);
            PlaySound();
        }
        public void KeyDownLv3()
        {
            FiringLocation.Y = Owner.Avatar.FiringLocation.Y;
            FiringLocation.X = Owner.Avatar.FiringLocation.X;

            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, FiringLocation, 3 * (float)Math.PI / 2f) { ID = 401 });
            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, Owner.Avatar.FiringLocation, 3 * (float)Math.PI / 2f - 0.15f * (float)Math.PI) { ID = 401 });
            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, Owner.Avatar.FiringLocation, 3 * (float)Math.PI / 2f + 0.15f * (float)Math.PI) { ID = 401 });
            // The outer pair at ±π/4 widen level 3 to five balls at 225, 243, 270, 297 and 315
            // degrees.
            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, Owner.Avatar.FiringLocation, 3 * (float)Math.PI / 2f - (float)Math.PI / 4f) { ID = 401 });
            EntityManager.AddProjectileEntity(new Projectile_BallLightning(Owner, Owner.Avatar.FiringLocation, 3 * (float)Math.PI / 2f + (float)Math.PI / 4f) { ID = 401 });
            Owner.controller.Rumble(0.2f, 0.2f, 0.2);
            PlaySound();
        }

        #region WeaponRumble

        public override void ResetWeaponRumbleCooldown()
        {
            WeaponRumbleCoolDown = 0.15f;
        }
        /// <summary>
        /// Unlike the three-argument rumble in the level methods, this path sets isRumbling so
        /// Update stops the vibration after WeaponRumbleCoolDown seconds.
        /// </summary>
        public override void Rumble(float left, float right)
        {
            isRumbling = true;
            Owner.controller.Rumble(left, right);
        }
        public override void Update(GameTime gameTime)
        {
            if (isRumbling)
            {
                if (WeaponRumbleCoolDown > 0)
                {
                    WeaponRumbleCoolDown -= gameTime.ElapsedGameTime.TotalSeconds;
                }
                // Kept separate from the check above so the rumble stops in the same frame the
                // countdown crosses zero.
                if (WeaponRumbleCoolDown <= 0)
                {
                    Owner.controller.StopRumble();
                    isRumbling = false;
                    ResetWeaponRumbleCooldown();
                }
            }

            // Only lowered while positive, so it ends at zero or a small negative value, which
            // KeyDown treats as ready.
            if (CooldownTimer > 0) CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
        }
        #endregion
    }
}
