/*
 * Fires a chain lightning projectile at the nearest enemy lying almost straight along one
 * direction from the owner's firing point. Once CooldownTimer has run out, KeyDown scans every
 * living, vulnerable enemy, keeps those whose angle from the avatar's firing point, as returned by
 * Maths.AngleToTarget, falls in a narrow window around 270, and picks the closest of them by
 * distance.
 */
using System;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Weapon_Chainlightning2ndGen : Weapon
    {
        public Vector2[] chargeDir = new Vector2[4];

        public Weapon_Chainlightning2ndGen(Player owner)
            : base(owner)
        {
            //This weapon has a short cooldown, as this affects the attack speed
            Cooldown = 0.7;
        }

        public override void KeyDown()
        {
            //if the cooldown has elapsed
            if (CooldownTimer <= 0)
            {
                //Add the given cooldown to the cooldown timer
                CooldownTimer = Cooldown;

                // Stays null when no enemy qualifies; distance only has meaning once target is
                // set.
                EnemyEntity target = null;

                float distance = 0f;
                float distance1;

                for (int i = 0; i != EntityManager.Enemies.Count; i++)
                {
                    if (!EntityManager.Enemies[i].isDead && EntityManager.Enemies[i].Invulnerable == false)
                    {
                        //Get the firing position of the owner and the middle of the enemy
                        Vector2 ownPosWithMid = Owner.Avatar.FiringLocation;
                        // Aims at the sprite's middle rather than its Location, so angle and
                        // distance use the visual centre.
                        Vector2 middle = EntityManager.Enemies[i].Location + EntityManager.Enemies[i].AnimationFlyWeight.SpriteMiddle;

                        //Calculates the direction between two objects
                        float angle = Maths.AngleToTarget(ownPosWithMid, middle);

                        // Strict bounds give a window 10 units wide around 270; an enemy at
                        // exactly 265 or 275 is ignored.
                        if (angle > 265 && angle < 275)
                        {
                            Vector2 v1 = Owner.Avatar.FiringLocation;

                            Vector2.Distance(ref v1, ref middle, out distance1);

                            if (target == null)
                            {
                                target = EntityManager.Enemies[i];
                                distance = distance1;
                            }
                            else if (distance1 < distance)
                            {
                                // Strict less-than keeps the earlier enemy on a tie; with
                                // candidates at 120 and 80 units, the one at 80 wins.
                                target = EntityManager.Enemies[i];
                                distance = distance1;
                            }
                        }
                    }
                }

                Projectile_ChainLightning projectile;

                if (target != null)
                {
                    // The bolt spawns at the target's centre with angle 3π/2 and a trailing 0
                    // passed straight to the projectile.
                    projectile = new Projectile_ChainLightning(Owner, target.Location + target.AnimationFlyWeight.SpriteMiddle, 3 * (float)Math.PI / 2f, 0);
                    EntityManager.AddProjectileEntity(projectile);
                }
                else
                {
                    Vector2 firingLoc = Owner.Avatar.FiringLocation;
                    Vector2 pa = new Vector2(Owner.Avatar.FiringLocation.X, 0);
                    Vector2.Distance(ref firingLoc, ref pa, out distance1);
                    Vector2 vecDis = firingLoc - pa;
                    vecDis.Normalize();

                    for (int a = 2; a < distance1; a += 2)
                    {
                        Vector2 loc = new Vector2(Maths.RandomBetween(-1, 1), Maths.RandomBetween(-1, 1));
                    }
                }
            }
        }
    }
}
