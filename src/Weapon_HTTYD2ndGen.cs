/*
 * Lays a trail of Projectile_AcidFire drops at the player's firing location and then sets them off
 * as a chain. A key press with Cooldown at 0 and no drops pending sets isHeld. Update then queues
 * one drop per dropCoolDown until the level's maximum is reached and allReleased is set. The next
 * key press, or UnEquip, copies the queue into tempProj, and Update sets off two drops per frame,
 * newest first, restarting the 15 s cooldown on each of those frames. Once none remain the flags
 * are cleared for the next use.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System.Linq;

namespace DvS
{
    public class Weapon_HTTYD2ndGen : Weapon
    {
        #region attributes

        /// <summary>
        /// True from the start of laying until detonation finishes; drops are only made while it is
        /// set.
        /// </summary>
        private bool isHeld;
        private bool Detonated;
        private bool allReleased;
        /// <summary>
        /// Drop limit per weapon level, indexed by level minus one.
        /// </summary>
        private int[] MaxSmokeDown = new int[] { 80, 80, 80 };
        /// <summary>
        /// Index in tempProj of the next drop to set off; it counts down to -1.
        /// </summary>
        private int DetonateOrder;
        
        private double dropCoolDown;
        private double curCoolDown;

        private Projectile_AcidFire projectile;
        private Projectile_AcidFire[] tempProj;

        private Queue <Projectile_AcidFire> Projectiles = new Queue<Projectile_AcidFire>();
        #endregion

        #region constructor
        public Weapon_HTTYD2ndGen(Player owner) : base(owner)
        {
            Cooldown = 15;
            // Each drop waits at least 0.02 s; with frames of about 1/60 s the timer reaches 0
            // every second frame, so 80 drops take about 2.7 s.
            dropCoolDown = 0.02;
            curCoolDown = dropCoolDown;
            this.isActive = true;
        }
        #endregion
        #region methods
        public override void Update(GameTime gameTime)
        {

            //If not on Cooldown and activated, COUNT DOWN TIME OR SET COOLDOWN TO 0
            if (this.Cooldown > 0 && this.isActive)
            {
                this.Cooldown -= gameTime.ElapsedGameTime.TotalSeconds;

            }
            else if (this.isActive)
            {
                this.Cooldown = 0;
            }

            if (CooldownTimer > 0)
            {
                CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
            }

            if (curCoolDown > 0)
            {
                curCoolDown -= gameTime.ElapsedGameTime.TotalSeconds;
            }
            if (curCoolDown <= 0 && !Detonated && isHeld)
            {
                // Scatters each drop by a random offset on both axes around the firing location.
                Vector2 Randoms = new Vector2(Maths.RandomBetween(-10, 10), Maths.RandomBetween(-10, 10));
                double rand = Maths.random.NextDouble();
                
                projectile = new Projectile_AcidFire(Owner, Owner.Avatar.FiringLocation + Randoms, 0, 0);
                
                // At the limit no more are queued, and allReleased lets the next key press
                // detonate.
                if (Projectiles.Count != MaxSmokeDown[Owner.WeaponLevel - 1])
                {
                    EntityManager.AddProjectileEntity(projectile);
                    Projectiles.Enqueue(projectile);
                }
                else
                {
                    allReleased = true;
                }
                curCoolDown = dropCoolDown;
            }


            // Two drops per frame, the first here and a second below if any remain, so 80 drops
            // burn out in 40 frames.
            if (Detonated && DetonateOrder >= 0)
            {
                // Drops only become active and collidable when they are set off.
                tempProj[DetonateOrder].isActive = true;
                tempProj[DetonateOrder].Collidable = true;
                Vector2 where = tempProj[DetonateOrder].Location + tempProj[DetonateOrder].AnimationFlyWeight.SpriteMiddle;
                GameManager.SmokeExplosion_ParticleSystem.AddParticles(where, Owner);
                GameManager.FireExplosion_ParticleSystem.AddParticles(where, Owner);
                Owner.controller.Rumble(0.2f, 0.2f);
                DetonateOrder--;
                if (DetonateOrder >= 0)
                {
                    tempProj[DetonateOrder].isActive = true;
                    tempProj[DetonateOrder].Collidable = true;
                    where = tempProj[DetonateOrder].Location + tempProj[DetonateOrder].AnimationFlyWeight.SpriteMiddle;
                    GameManager.SmokeExplosion_ParticleSystem.AddParticles(where, Owner);
                    GameManager.FireExplosion_ParticleSystem.AddParticles(where, Owner);
                    Owner.controller.Rumble(0.2f, 0.2f);
                    DetonateOrder--;
                }
                // Restarting the cooldown on each detonation frame makes the 15 s count from the
                // last pair.
                this.ResetCoolDown();
            }
            else if (Detonated)
            {
                // Reached on the frame after the last drop, when DetonateOrder has fallen below 0;
                // an empty queue gives -1 and lands here at once.
                Owner.controller.StopRumble();
                Detonated = false;
                isHeld = false;
                allReleased = false;
                DetonateOrder = 0;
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

        public override void Rumble(float left, float right)
        {
           
            this.isRumbling = true;
            Owner.controller.Rumble(left, right);
        }

        public override void UnEquip()
        {
            // Sets off whatever has been laid, even before the limit; the guard stops a running
            // chain from being restarted.
            if (!Detonated)
            {
                this.Detonated = true;
                DetonateOrder = Projectiles.Count - 1;
                // ToArray keeps queue order with the oldest drop at 0, so starting at Count - 1
                // sets off the newest drop first.
                tempProj = Projectiles.ToArray();
                Projectiles.Clear();
            }
        }

        public override void KeyDown()
        {
        }

        public override void KeyReleased()
        {
        }

        public override void KeyDown(Vector2 location, float direction, float speed) { }

        public override void KeyPress()
        {
            // Detonation does not wait for the cooldown check below.
            if (!Detonated && allReleased == true)
            {
                Detonated = true;
                DetonateOrder = Projectiles.Count - 1;
                tempProj = Projectiles.ToArray();
                Projectiles.Clear();
            }


            if (Cooldown > 0)
            {
                return;
            }

            // A new trail starts only when the previous one has been detonated and its queue
            // cleared.
            if (!isHeld && Projectiles.Count == 0)
            {
                isHeld = true;
            }
        }
        #endregion
    }
}
