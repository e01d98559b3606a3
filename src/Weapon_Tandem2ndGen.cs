/*
 * Grabs the nearest enemy in range and holds it as a projectile, or strikes it with a beam when it
 * is too strong to grab. KeyPress first releases any held enemy as a Projectile_TandemRelease. If
 * the 15 s Cooldown is over, it then looks for the nearest vulnerable, collidable enemy within the
 * level's range and captures it when its health is at most 5, or else deals 5 damage and starts a
 * 0.4 s beam effect. Update loops a sound while holding, counts Cooldown, HoldTime and HitTime
 * down, releases the hold when HoldTime runs out, and draws the beam particles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace DvS
{
    public class Weapon_Tandem2ndGen : Weapon
    {
        #region attributes

        /// <summary>
        /// Projectile that takes the captured enemy's place while GotOne is set.
        /// </summary>
        public Projectile_Tandem ownedProjectile;
        public bool GotOne;
        /// <summary>
        /// Search range per weapon level, indexed by level minus one.
        /// </summary>
        float[] DistanceOfTandem = new float[] { 700, 700, 700 };
        private SoundEffect flamethrower;
        private SoundEffectInstance fti;

        /// <summary>
        /// Point the beam is drawn to, the struck enemy's sprite centre.
        /// </summary>
        public Vector2 HitLocation;
        /// <summary>
        /// Seconds of beam left; -1 means no beam is shown.
        /// </summary>
        public double HitTime;
        /// <summary>
        /// Seconds a capture may last before Update releases it; each capture gets 5.
        /// </summary>
        double HoldTime;

        #endregion

        #region constructor
        public Weapon_Tandem2ndGen(Player owner)
            : base(owner)
        {
            this.Cooldown = 15f;
            this.HoldTime = 5f;
            this.isActive = true;
            flamethrower = GameManager._Content.Load<SoundEffect>("Sounds\\TESLA1");
            fti = flamethrower.CreateInstance();
            HitLocation = new Vector2(0, 0);
            HitTime = -1;
        }
        #endregion

        #region methods
        public override void KeyDown()
        {
        }

        public override void ResetCoolDown()
        {
            Cooldown = 15;
        }

        public override double GetMaxCoolDown()
        {
            return 15;
        }

        public override void KeyPress()
        {
            // A press while holding always releases first, whatever the cooldown.
            if (this.GotOne == true)
            {

                EntityManager.AddProjectileEntity(new Projectile_TandemRelease(Owner, this.ownedProjectile.Location,
                        this.ownedProjectile.AnimationFlyWeight, this.ownedProjectile.rotation)
                {
                    Direction = this.ownedProjectile.Direction,
                    Speed = this.ownedProjectile.Speed,
                    ID = 700
                });
                EntityManager.Remove(ownedProjectile);
                this.GotOne = false;
                fti.Stop();
                // With HoldTime at zero, Update calls UnEquip every frame, which does nothing
                // while GotOne is false.
                this.HoldTime = 0;
            }
            if (Cooldown > 0)
            {
                return;
            }

            if (Cooldown <= 0)
            {
                // Releases any hold first; it only acts if GotOne is still set.
                this.UnEquip();
                this.Cooldown = 15;
                this.HoldTime = 5;

                Entity ent = Owner.Avatar;
                // Starts above any level's range, so only the 700 limit decides which enemy
                // qualifies.
                float distance = 5000;

                for (int i = 0; i != EntityManager.Enemies.Count; i++)
                {
                    float newDistance = Maths.distance(Owner.Avatar.FiringLocation, EntityManager.Enemies[i].Location + EntityManager.Enemies[i].AnimationFlyWeight.SpriteMiddle);
                    // Keeps the nearest enemy that is vulnerable, collidable and closer than both
                    // the best so far and the range.
                    if (!EntityManager.Enemies[i].Invulnerable && newDistance < distance && newDistance < DistanceOfTandem[Owner.WeaponLevel - 1] && EntityManager.Enemies[i].Collidable)
                    {
                        ent = EntityManager.Enemies[i];
                        distance = newDistance;
                    }

                }

                // If no enemy qualified ent is still the avatar, and nothing is hit.
                if (ent != Owner.Avatar && ent.health <= 5)
                {
                    // Capture: the enemy is removed, and a Projectile_Tandem with its location and
                    // animation, aimed at the owner's avatar, takes its place.
                    this.GotOne = true;

                    {
                        Owner.controller.Rumble(0.3f, 0.3f, 0.2f);
                        Vector2 loc = ent.Location;
                        this.ownedProjectile = new Projectile_Tandem(Owner, loc, ent.AnimationFlyWeight);
                        this.ownedProjectile.Direction = Maths.angle(loc, Owner.Avatar.Location, false);
                        this.ownedProjectile.ID = 600; //Will be turned into releaseable later
                        EntityManager.AddProjectileEntity(this.ownedProjectile);
                        EntityManager.Remove(ent);
                        this.ResetCoolDown();
                    }
                }
                else if (ent != Owner.Avatar)
                {
                    // Too strong to capture: it takes 5 damage and a 0.4 s beam is drawn to its
                    // centre; the 15 s cooldown was already set above.
                    ent.OnHit(5);
                    HitLocation = ent.Location + ent.AnimationFlyWeight.SpriteMiddle;
                    HitTime = 0.4;
                }
            }
         }

        public override void UnEquip()
        {
            // Only acts while holding; the released projectile keeps the held one's location,
            // rotation, direction and speed.
            if (this.GotOne == true)
            {

                EntityManager.AddProjectileEntity(new Projectile_TandemRelease(Owner, this.ownedProjectile.Location,
                        this.ownedProjectile.AnimationFlyWeight, this.ownedProjectile.rotation)
                {
                    Direction = this.ownedProjectile.Direction,
                    Speed = this.ownedProjectile.Speed,
                    ID = 700
                });
                EntityManager.Remove(ownedProjectile);
                this.GotOne = false;
                Owner.controller.StopRumble();
                fti.Stop();
            }
        }

        public override void Rumble(float left, float right)
        {
            this.isRumbling = true;
            Owner.controller.Rumble(left, right);
        }

        public override void Update(GameTime gameTime)
        {
            // Starts the looping sound once a capture is held; KeyPress and UnEquip stop it.
            if (GotOne == true && fti.State == SoundState.Stopped)
            {
                fti.Volume = 0.5f;
                if (!fti.IsLooped)
                {
                    fti.IsLooped = true;
                }
                fti.Play();
            }
            //If not on Cooldown and activated, COUNT DOWN TIME OR SET COOLDOWN TO 0

            if (this.Cooldown > 0 && this.isActive)
            {
                this.Cooldown -= gameTime.ElapsedGameTime.TotalSeconds;

            }
            else if (this.isActive)
            {
                this.Cooldown = 0;
            }

            //If HoldTime has finished, release the held projectile
            if (HoldTime > 0)
            {
                HoldTime -= gameTime.ElapsedGameTime.TotalSeconds;
            }
            // Runs every frame once HoldTime is spent; UnEquip does nothing unless something is
            // held.
            if (HoldTime <= 0)
            {
                this.UnEquip();
            }


            if (HitTime > 0)
            {
                HitTime -= gameTime.ElapsedGameTime.TotalSeconds;

                Vector2 avatarPosition = Owner.Avatar.FiringLocation;

                float fDistance;
                // fDistance is the beam length from the firing location to the hit point.
                Vector2.Distance ( ref avatarPosition, ref HitLocation, out fDistance );

                // Unit vector from the hit point toward the firing location; the particles step
                // back along it.
                Vector2 Direction = avatarPosition - HitLocation;
                Direction.Normalize();

                int distanceBetweenParticles = 30;

                // One particle every 30 units, starting 30 from the firing location and stopping
                // before the hit point, so 100 units gives particles at 30, 60 and 90.
                for (int i = distanceBetweenParticles; i < fDistance; i += distanceBetweenParticles)
                {
                    GameManager.Tandem_ParticleSystem.AddParticles ( Owner.Avatar.FiringLocation - Microsoft.Xna.Framework.Vector2.Multiply(Direction, i) );
                }
            }

            base.Update(gameTime);
        }

        #endregion
    }
}
