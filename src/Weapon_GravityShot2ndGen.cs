/*
 * Drops one Projectile_GravLVL3 at y -5 above the firing location's x, on a 15 s cooldown. KeyDown
 * fires only when Cooldown has reached 0 and then restarts it, while Update counts it down and
 * clamps it at 0.
 */
using System;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Weapon_GravityShot2ndGen : Weapon
    {
        #region constructor
        public Weapon_GravityShot2ndGen(Player owner)
            : base(owner)
        {
            Cooldown = 15;
        }
        #endregion


        #region methods
        public override void KeyDown()
        {
            if (Cooldown <= 0)
            {
                // The shot keeps the firing location's x, starts at y -5 and is given direction
                // π/2.
                EntityManager.AddProjectileEntity(new Projectile_GravLVL3(Owner, new Vector2(Owner.Avatar.FiringLocation.X, -5), (float)(Math.PI / 2), 15) { ID = 3432 });
                Owner.controller.Rumble(0.2f, 0.2f, 0.2f);
                ResetCoolDown();
                GameManager._audio.PlaySound("Meteor_Shoot");
            }
        }
        public override void ResetCoolDown()
        {
            Cooldown = 15;
        }

        public override double GetMaxCoolDown()
        {
            return 15;
        }

        public override void Update(GameTime gameTime)
        {
            // Cooldown itself is counted down here, with no separate timer, so GetMaxCoolDown's 15
            // matches a fresh reset.
            if (Cooldown > 0)
            {
                Cooldown -= gameTime.ElapsedGameTime.TotalSeconds;

            }
            else if (Cooldown <= 0f)
            {
                Cooldown = 0;
            }
        }
        #endregion
    }
}
