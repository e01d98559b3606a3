/*
 * Defines a spinning shot that starts straight up and, on each enemy hit, damages that enemy and
 * turns toward the nearest other living, vulnerable enemy within 300 units. OnHit records the
 * struck enemy, marks the shot as bouncing and picks the next target; Update then steers toward
 * that target each frame and leaves an acid-splash trail. Once it is bouncing, Update removes it
 * when it has no target or its target is dead, and OnHit removes it when no jumps remain or no
 * enemy is in range.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_BounceShot : ProjectileEntity
    {
        float Damage;
        bool Bouncing;
        int RemainingJumps;
        Vector2 LastJumpLocation;
        public double timeToDisappear = 10;
        Vector2 VecDirection;
        EnemyEntity prevBounce;
        EnemyEntity nextTarget=null;
        float RotationSpeed = MathHelper.TwoPi;
        float Rotation;

        public Projectile_BounceShot(Player owner, Vector2 location, int bounces, float speed, float damage)
            : base(owner, location)
        {
            // Matches VecDirection (0, -1), which is the vector Update actually moves along until
            // a target exists.
            Direction = -MathHelper.PiOver2;
            VecDirection = new Vector2(0, -1);
            Speed = speed;
            Damage = damage;
            RemainingJumps = bounces;
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_Bounce");
            Location = Location - AnimationFlyWeight.SpriteMiddle;
        }
        public override void OnHit(EnemyEntity hitEnemy, GameTime gametime)
        {           
            // Remembered so that the search below skips the enemy just struck.
            prevBounce = hitEnemy;
           
                Bouncing = true;
           
                if (hitEnemy.Invulnerable == false)
                {
                    hitEnemy.OnHit(Damage, Owner,gametime);
                }
            
            LastJumpLocation = Location + AnimationFlyWeight.SpriteMiddle;
            
            // Jumps are checked after the damage but before the search, so 0 bounces ends on the
            // first hit, and 2 bounces lets the shot strike three enemies.
            if(RemainingJumps <=0)
            {
                EntityManager.Remove(this);
                return;
            }
            EnemyEntity NewTarget = null;
            float ClosestDistance = 0;
            float Distance = 0;
            for (int i = 0; i != EntityManager.Enemies.Count; i++)
            {
                if (EntityManager.Enemies[i].isDead == false && EntityManager.Enemies[i].Invulnerable != true && prevBounce != EntityManager.Enemies[i])
                {
                    // Measured from the impact centre to the enemy's Location rather than its
                    // sprite centre.
                    Vector2.Distance(ref LastJumpLocation, ref EntityManager.Enemies[i].Location, out Distance);
                    if (Distance < 300)
                        if (NewTarget == null || Distance < ClosestDistance)
                        {
                            NewTarget = EntityManager.Enemies[i];
                            ClosestDistance = Distance;
                        }
                }
            }
            if (NewTarget != null)
            {
                RemainingJumps--;

                nextTarget = NewTarget;
            }
            else
                EntityManager.Remove(this);
        }
        public override void Draw(GameTime gameTime) { 
            AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Microsoft.Xna.Framework.Color.White, 1, Rotation);
            // One full turn per second; the angle keeps growing and is not wrapped.
            Rotation += RotationSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }
        public override void Update(GameTime gameTime)
        {
            // && binds tighter than ||, so this reads: bouncing and either no target or a dead
            // target.
            if (nextTarget == null && Bouncing == true || nextTarget != null && nextTarget.isDead == true && Bouncing == true)
            {
                EntityManager.Remove(this);
                return;
            }

            if (nextTarget != null)
            {
                // Aims from the shot's centre to the target's centre and normalizes, so Speed
                // stays the length of each step.
                VecDirection = (nextTarget.Location + nextTarget.AnimationFlyWeight.SpriteMiddle) - AnimationFlyWeight.SpriteMiddle - Location;
                VecDirection.Normalize();
            }

            // Moves a fixed amount per update and is not scaled by elapsed time.
            Location += VecDirection * Speed;
            GameManager.AcidSplash_ParticleSystem.AddParticles(Location + AnimationFlyWeight.SpriteMiddle);
        }
    }
}
