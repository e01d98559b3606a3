/*
 * Builds a ring of acid projectiles that orbit the player and can then be flung outward. A first
 * key press starts the build. Each Update then spawns one ball per AcidBallCoolDown seconds until
 * the level's count is reached, and places every spawned ball on a circle whose starting angle,
 * Progress, turns each frame. A second press once the ring is complete sets the 20 s cooldown and
 * makes the radius grow until the balls pass 1000 units and are removed, after which Update resets
 * the build state. A looping sound plays from the start of the build until launch or UnEquip.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace DvS
{
    public class Weapon_AcidWallGen2 : Weapon
    {
        #region attributes

        /// <summary>
        /// Multiplies π in the Progress step, so 2 gives 2π radians a second, which is one full
        /// turn of the ring per second.
        /// </summary>
        private float rotationSpeed = 2f;
        /// <summary>
        /// Ring radius in units; KeyPress sets it back to 96 and the fly-away phase grows it by 500
        /// a second.
        /// </summary>
        private float distance = 96f;
        private Projectile_AcidWall projectile;
        private bool beginFiring;
        /// <summary>
        /// Angle of the first ball on the ring; Update lowers it each frame and KeyPress sets it to
        /// 3π/2.
        /// </summary>
        private float Progress;
        SoundEffect acid;
        SoundEffectInstance acidInst;
        /// <summary>
        /// One slot per ball of the current level, filled in spawn order; null slots are skipped
        /// when placing.
        /// </summary>
        private Projectile_AcidWall[] Projectiles;
        /// <summary>
        /// Ball count per weapon level, indexed by level minus one, so the level must be 1 to 3.
        /// </summary>
        private int[] NumberOfFatBalls = new int[] { 10, 10, 10 };
        /// <summary>
        /// Level the Projectiles array was sized for; Update compares it with Owner.WeaponLevel to
        /// notice a change.
        /// </summary>
        private int CurrentPlayerLevel;
        private int CurrentIndex;
        /// <summary>
        /// Number of balls created in this build, which is also the next free slot in Projectiles.
        /// </summary>
        private int spawned;
        private bool beginFlyingAway;
        private bool allSpawned;
        /// <summary>
        /// Seconds between two spawns, written into CooldownTimer after each one.
        /// </summary>
        private double AcidBallCoolDown;

        #endregion attributes

        #region methods

        //SET UP STUFF
        public Weapon_AcidWallGen2(Player owner)
            : base(owner)
        {
            // 2 / 2 / 10 gives 0.1 s per ball, so ten balls fill the ring in one second, the time
            // of one full turn.
            AcidBallCoolDown = 2d / this.rotationSpeed / NumberOfFatBalls[Owner.WeaponLevel - 1];
            // The weapon starts on its 20 s cooldown, so KeyPress cannot start a build until that
            // has run out.
            Cooldown = 20;
            this.Projectiles = new Projectile_AcidWall[NumberOfFatBalls[owner.WeaponLevel - 1]];
            CurrentPlayerLevel = owner.WeaponLevel;
            CurrentIndex = CurrentPlayerLevel - 1;
            this.isActive = true;
            this.WeaponRumbleCoolDown = 0.4;

            acid = GameManager._Content.Load<SoundEffect>("Sounds\\AcidShield_Loopable");
            acidInst = acid.CreateInstance();
        }
        /// <summary>
        /// AcidShield's sound, plays and loops as long as firing.
        /// </summary>
        public override void PlaySound()
        {
            // Starts the loop only when the sound is stopped, so repeated calls while it plays do
            // not restart it.
            if (acidInst.State == SoundState.Stopped)
            {
                acidInst.Volume = 1f;
                if (!acidInst.IsLooped)
                {
                    acidInst.IsLooped = true;
                }
                acidInst.Play();
            }
        }

        public override void ResetCoolDown()
        {
            this.Cooldown = 20;
        }

        public override double GetMaxCoolDown()
        {
            return 20;
        }
        public override void ResetWeaponRumbleCooldown()
        {
            WeaponRumbleCoolDown = 0.4;
        }

        public override void Rumble(float left, float right)
        {
            this.isRumbling = true;
            Owner.controller.Rumble(left, right);
        }

        public override void Update(GameTime gameTime)
        {
            // Counts down the 0.4 s rumble started through Rumble and stops the controller when it
            // runs out, rearming the timer.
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
            // During fly-away the ring widens by 500 units a second; from 96 it passes 1000 after
            // about 1.8 s.
            if (this.beginFlyingAway)
            {
                this.distance += 500f * (float)gameTime.ElapsedGameTime.TotalSeconds;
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

            //If the Players level changes, reset the Level, and store that the Player changed levels, half built, started the removal of the Projectiles
            if (CurrentPlayerLevel != Owner.WeaponLevel && !beginFlyingAway)
            {
                // A partly or fully built ring cannot be resized, so it is sent flying away; the
                // new level is taken over on a later frame, once the reset below has set spawned
                // back to 0.
                if (spawned > 0)
                {
                    this.beginFlyingAway = true;
                    this.allSpawned = true;
                }
                else
                {
                    CurrentPlayerLevel = Owner.WeaponLevel;
                    CurrentIndex = CurrentPlayerLevel - 1;
                    this.Projectiles = new Projectile_AcidWall[NumberOfFatBalls[CurrentIndex]];
                }
            }

            //If Shield is beginning to build, Cooldown is finished, and Projectiles are not all spawned...
            if (this.beginFiring && !this.beginFlyingAway && this.CooldownTimer <= 0 && spawned < NumberOfFatBalls[CurrentIndex])
            {
                //Set the Cooldown, create a flaming shield and turn it on. Increase the Projectiles spawned. Rumble the controller while individualy building. Store it in the array.
                this.CooldownTimer = AcidBallCoolDown;
                // The ball starts at the firing location with zero direction and speed; the
                // placement loop below overwrites its position every frame.
                this.projectile = new Projectile_AcidWall(this.Owner, Owner.Avatar.FiringLocation, 0f, 0f);
                // Each ball's health equals the weapon level, 1 to 3.
                this.projectile.Health = Owner.WeaponLevel;
                this.projectile.isActive = true;
                EntityManager.AddProjectileEntity(projectile);
                // spawned doubles as the slot index, and the spawn condition keeps it below the
                // array length.
                this.Projectiles[spawned] = this.projectile;
                this.spawned++;
                Owner.controller.Rumble(0.1f, 0.1f, 0.4f);
                //If this one built was the last to be created, firing is now turned off (step for removal)

                if (spawned == NumberOfFatBalls[CurrentIndex])
                {
                    // Marks the ring complete, so a further key press launches it instead of doing
                    // nothing.
                    this.allSpawned = true;
                }
            }

            //Place the spawned projectiles on a circle around the player
            float Angle = Progress;
            // Starts at the full ball count and counts down once for each ball found inactive or
            // out of range; reaching 0 ends the ring.
            int amountOfBallsToBeRemoved = NumberOfFatBalls[CurrentIndex];

            for (int i = 0; i != this.Projectiles.Length; i++)
            {
                if (this.Projectiles[i] != null)
                {
                    // The circle point is shifted by the owner's location and sprite middle and
                    // back by the ball's own sprite middle, so ball centres lie on a circle around
                    // the owner's sprite centre.
                    this.Projectiles[i].Location = Maths.pointOnACircle(this.distance, Angle) + Owner.Avatar.AnimationFlyWeight.SpriteMiddle - Projectiles[i].AnimationFlyWeight.SpriteMiddle + Owner.Avatar.Location;
                    // Balls are spaced 2π/count apart, 36° for ten; the step is taken only for
                    // filled slots.
                    Angle += (float)((2 * Math.PI) / NumberOfFatBalls[CurrentIndex]);

                    // After the build finishes, a ball that is no longer active counts as removed.
                    if (allSpawned && !Projectiles[i].isActive)
                    {
                        amountOfBallsToBeRemoved--;
                    }

                    // Beyond radius 1000 every ball is removed each frame until the array is
                    // replaced below.
                    if (this.distance > 1000)
                    {
                        EntityManager.Remove(Projectiles[i]);
                        amountOfBallsToBeRemoved--;
                    }
                }

            }

            // Ends the ring once every ball is counted gone and either a build finished or a
            // fly-away began; clearing the flags and the array lets the next key press or level
            // change start fresh.
            if ((this.allSpawned || this.beginFlyingAway) && amountOfBallsToBeRemoved <= 0)
            {
                this.beginFiring = false;
                this.beginFlyingAway = false;
                this.spawned = 0;
                this.Projectiles = new Projectile_AcidWall[NumberOfFatBalls[CurrentIndex]];
            }
            // π × 2 × 0.016 s is about 0.1 radians a frame at 60 frames a second, turning the ring
            // toward negative angles.
            this.Progress -= (float)(Math.PI * this.rotationSpeed * gameTime.ElapsedGameTime.TotalSeconds);

            if (this.CooldownTimer > 0)
            {
                this.CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
            }
        }

        public override void KeyPress()
        {
            // On cooldown this blocks only starting a new build; a complete ring can still be
            // launched, since launching is what sets the cooldown.
            if (Cooldown > 0 && !allSpawned)
            {
                return;
            }

            // A first press resets every build field, so a ring always starts empty at radius 96.
            if (!beginFiring)
            {
                this.beginFiring = true;
                this.Projectiles = new Projectile_AcidWall[NumberOfFatBalls[CurrentIndex]];
                this.Progress = (float)(Math.PI * 3 / 2); //Start the shield in front of the player
                this.spawned = 0;
                this.distance = 96;
                this.beginFlyingAway = false;
                this.allSpawned = false;
                GameManager._audio.PlaySound("acidStart", 1);

                this.PlaySound();
            }
            else if (allSpawned)
            {
                // Launch: the fly-away phase takes over and the 20 s cooldown starts now, after
                // the ring was built.
                beginFlyingAway = true;
                this.Cooldown = 20;
                this.allSpawned = false;
                this.beginFiring = false;
                Owner.controller.Rumble(0.4f, 0.4f, 0.4f);
                GameManager._audio.PlaySound("ACID_SHOT", 1);

                // If the AcidShield sound is still playing, stop it.
                if (acidInst.State == SoundState.Playing)
                {
                    acidInst.Stop();
                }
            }
            
                
        }

        public override void UnEquip()
        {
            //If for some reason your disconnected or something, remove everything and turn it off
            for (int i = 0; i != this.Projectiles.Length; i++)
            {
                // Every slot is passed to EntityManager.Remove, whether a ball was spawned in it
                // or not.
                EntityManager.Remove(this.Projectiles[i]);
            }
            this.Projectiles = new Projectile_AcidWall[NumberOfFatBalls[CurrentIndex]];

            this.allSpawned = false;
            this.beginFlyingAway = true;
            this.beginFiring = false;

            // If the AcidShield sound is still playing, stop it.
            if (acidInst.State == SoundState.Playing)
            {
                acidInst.Stop();
            }
        }

        public override void KeyDown() { }
        public override void KeyReleased() { }
        #endregion
    }
}
