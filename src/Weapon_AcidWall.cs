/*
 * Spins a ring of twelve acid shots around the owner and, on a later press, widens the ring until
 * the shots are removed. KeyPress starts a ring or, once all twelve exist, starts the widening.
 * Update spawns one shot per cooldown, places each listed shot on the circle, tests it against
 * enemy projectiles and turns the ring. Starting a new ring resets the angle, radius and counters.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_AcidWall : Weapon
    {
        private Projectile_AcidWall projectile;
        private bool beginFiring = false;
        private float Progress;
        private int spawned = 0;
        private bool beginFlyingAway;
        private bool allSpawned;
        private List<Projectile_AcidWall> ListOfProjectile = new List<Projectile_AcidWall>();
        private float numberOfProjectiles = 12;
        private float rotationSpeed = 2;
        private float distance = 32 + 64;


        public Weapon_AcidWall(Player owner)
            : base(owner)
        {
            // (2 / 2) / 12 = 1/12 s, which is the time the ring takes to turn one 2π/12 slot, so
            // each new shot fills the next slot.
            this.Cooldown = (2.0 / rotationSpeed) / numberOfProjectiles;
        }


        public override void Update(GameTime gameTime)
        {
            if (beginFiring && CooldownTimer <= 0 && spawned < numberOfProjectiles)
            {
                CooldownTimer = Cooldown;
                projectile = new Projectile_AcidWall(Owner, Owner.Avatar.FiringLocation, 0, 0);
                projectile.isActive = true;
                EntityManager.AddProjectileEntity(projectile);
                ListOfProjectile.Add(projectile);
                spawned++;
                if (spawned == numberOfProjectiles)
                {
                    allSpawned = true;
                }
            }
            float tempProgress = Progress;
            int cap = (int)numberOfProjectiles;
            foreach (Projectile_AcidWall p in ListOfProjectile)
            {
                // The slot angle plus the owner's sprite middle and location, minus the shot's own
                // sprite middle, centres the shot on a circle of radius distance around the
                // owner's centre.
                p.Location = Maths.pointOnACircle(distance, tempProgress) + this.Owner.Avatar.AnimationFlyWeight.SpriteMiddle - p.AnimationFlyWeight.SpriteMiddle + Owner.Avatar.Location;

                foreach (EnemyProjectileEntity ene in EntityManager.EnemyProjectiles)
                {
                    float dist = Maths.distance(ene.Location + ene.AnimationFlyWeight.SpriteMiddle, p.Location + p.AnimationFlyWeight.SpriteMiddle);
                   
                    // A hit needs an active shot with centres under 21 pixels apart. The shot is
                    // then removed from EntityManager but stays in the list.
                    if (distance <= 1000f && p.isActive && dist < 21)
                    {
                        ene.OnHit();
                        EntityManager.Remove(p);
                    }
                }

                tempProgress += 2 * (float)Math.PI / numberOfProjectiles;
                // After all twelve exist, cap drops once per inactive shot, so the ring resets
                // only when no shot is active.
                if (allSpawned && !p.isActive)
                {
                    cap--;
                }
                if (distance > 1000f)
                {
                    EntityManager.Remove(p);
                }
            }
            if (allSpawned && cap <= 0)
            {
                beginFiring = false;
                ListOfProjectile.Clear();
            }

            Progress -= (float)(Math.PI * rotationSpeed * gameTime.ElapsedGameTime.TotalSeconds);
            if (this.CooldownTimer > 0)
                this.CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;

            if (beginFlyingAway)
            {
                // The radius grows by 500 pixels per second. Starting from 96, it passes 1000
                // after about 1.8 s, and each shot is removed at that point.
                distance += 500 * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
        }
        public override void KeyPress()
        {
            if (!beginFiring)
            {

                beginFiring = true;
                ListOfProjectile.Clear();

                Progress = 270 * (float)(Math.PI / 180);
                spawned = 0;
                distance = 32 + 64;
                beginFlyingAway = false;
                allSpawned = false;
            }
            else
            {
                // Presses made before all twelve shots are spawned do nothing.
                if (allSpawned)
                    beginFlyingAway = true;
            }
        }

        public override void KeyDown()
        {
        }

        public override void KeyReleased()
        {
        }

    }
}
