/*
 * Manages one reusable bouncing projectile that the owner either carries, has launched, or is
 * calling back. The constructor creates and registers it once, parked off-screen with zero speed.
 * KeyPress launches it or commands its return, and Update moves it according to the owned flag.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_SplitBounce : Weapon
    {
        private Projectile_SplitBounce projectile;
        private bool owned = true;
        private float effect = 1F;

        public Weapon_SplitBounce(Player owner)
            : base(owner)
        {
            this.Cooldown = 0;
            projectile = new Projectile_SplitBounce(this.Owner, new Vector2(-1000f, 0f), 270 * (float)(Math.PI / 180), 0f);
            EntityManager.AddProjectileEntity(projectile);
        }

        public override void KeyPress()
        {
            if (owned)
            {
                projectile.Speed = 10;
                projectile.Direction = 270 * (float)(Math.PI / 180);
                owned = false;
                projectile.returnCommanded = false;
            }
            else
            {
                projectile.returnNow = true;
                projectile.returnCommanded = true;
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (owned)
            {
                // While carried, the projectile follows the firing location only if the bitwise OR
                // of both selected breaths equals SplitBounce; otherwise it is parked at (-1000,
                // -1000).
                if ((Owner.SelectedBreaths[0] | Owner.SelectedBreaths[1]) == BreathType.SplitBounce)
                {
                    projectile.Location = Owner.Avatar.FiringLocation - projectile.AnimationFlyWeight.SpriteMiddle;
                }
                else
                {
                    projectile.Location = new Vector2(-1000, -1000);
                }
            }
            else
            {
                // Each Update moves the projectile one step of length Speed, not scaled by elapsed
                // time.
                projectile.Location += Maths.pointOnACircle(projectile.Speed, projectile.Direction);

                if (projectile.returnNow)
                {
                    projectile.Speed = 20;
                    float angle = Maths.angle(projectile.Location + projectile.AnimationFlyWeight.SpriteMiddle, Owner.Avatar.FiringLocation);

                    projectile.Direction = angle;
                    // 512 × 0.0625 = 32, so the shot is caught once its centre is within 32
                    // pixels. Until then, its direction is re-aimed on every Update.
                    if (Maths.distance(projectile.Location + projectile.AnimationFlyWeight.SpriteMiddle, Owner.Avatar.FiringLocation) <= 512 * 0.0625)
                    {
                        owned = true;
                        projectile.returnNow = false;
                    }
                }
            }
        }





        public override void KeyDown()
        {
        }


    }
}
