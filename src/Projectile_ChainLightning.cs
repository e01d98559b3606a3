/*
 * Defines a projectile that, on each hit, moves straight onto the nearest living, vulnerable enemy
 * within 600 units that it is not colliding with, for up to one plus the owner's weapon level
 * jumps. LastJumpLocation starts at the owner's firing point and is moved to every impact point,
 * and the search measures from there. OnHit removes the projectile when no jumps remain or when no
 * enemy qualifies.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
namespace DvS
{
    public class Projectile_ChainLightning : ProjectileEntity
    {
        int RemainingJumps;
        Vector2 LastJumpLocation;

        public Projectile_ChainLightning(Player owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
            // At weapon level 2 this gives 3 jumps, so the projectile can strike up to four
            // enemies before the check below removes it.
            RemainingJumps = 1 + owner.WeaponLevel;
            AnimationFlyWeight = new AnimationFlyWeight("Projectile");
            Collidable = true;
            LastJumpLocation = owner.Avatar.FiringLocation;
        }

        public override void Update(GameTime gameTime)
        {            
            base.Update(gameTime);           
          
        }

        public override void OnHit()
        {
            float Distance = 0;
            Vector2 P1 = LastJumpLocation;
            Vector2 P2 = Location + AnimationFlyWeight.SpriteMiddle;
            Vector2.Distance(ref P1, ref P2, out Distance);
            Vector2 V = P1 - P2;
            V.Normalize();
            for (int i = 2; i < Distance; i += 4)
            {
                Vector2 randomShift = new Vector2(Maths.RandomBetween(-1, 1), Maths.RandomBetween(-1, 1));
            }
            LastJumpLocation = Location + AnimationFlyWeight.SpriteMiddle;

            // This check comes after LastJumpLocation is updated, so the final impact point is
            // still recorded when the projectile ends.
            if (RemainingJumps <= 0)
            {
                EntityManager.Remove(this);
                return;
            }
            EnemyEntity Target = null;
            float ClosestDistance = 0;
            Distance = 0;
            for (int i = 0; i != EntityManager.Enemies.Count; i++)
            {
                // Check if not dead, not invulnerable and not the enemy just hit
                if (EntityManager.Enemies[i].isDead == false && EntityManager.Enemies[i].Invulnerable != true && !EntityManager.Enemies[i].colliding(this))
                {
                    // Distance runs from the last impact point to the enemy's Location, not its
                    // centre.
                    Vector2.Distance(ref LastJumpLocation,ref EntityManager.Enemies[i].Location, out Distance);
                    if (Distance < 600)
                        if (Target == null || Distance < ClosestDistance)
                        {
                            Target = EntityManager.Enemies[i];
                            ClosestDistance = Distance;
                        }
                }
            }
            if (Target != null)
            {
                RemainingJumps--;
                // The projectile moves straight onto the target's sprite centre instead of flying
                // there.
                Location = Target.Location + Target.AnimationFlyWeight.SpriteMiddle;
            }
            else
                EntityManager.Remove(this);
        }
    }
}
