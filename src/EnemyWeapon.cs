/*
 * Defines the weapons that enemy ships carry and how each one turns a fire request into
 * projectiles, sound and timed follow-ups. GetWeapon maps a WeaponIndex to an EnemyWeapon subclass
 * bound to an owning enemy. Each subclass overrides whichever Fire overload it uses, plus Update
 * or Draw when it needs per-frame work. Shots are handed to EntityManager through
 * AddEnemyProjectileEntity and take their position and heading from the owner's FiringLocation and
 * Direction. Cooldowns are kept in seconds, while the burst timers in ExcaliburShot and TripleShot
 * count milliseconds.
 */
using System;

using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
namespace DvS{
    
    /// <summary>
    /// Base weapon, which also serves as the Normal weapon: each Fire overload launches one
    /// projectile at FiringLocation. Update counts CooldownTimer down, but the base Fire methods do
    /// not check it; among these weapons only Beam refuses to fire while the timer is positive.
    /// </summary>
    public class EnemyWeapon
    {
        SoundEffect flamethrower;
        SoundEffectInstance fti;
        int SoundRand;

        


        /// <summary>
        /// Every firing path reads this for position and heading. The parameterless constructors
        /// leave it null, so AssignOwner must run before any Fire call.
        /// </summary>
        public EnemyEntity Owner;
        
        /// <summary>
        /// Length in seconds that a weapon copies into CooldownTimer when it fires. The base value
        /// is 1.5; QuadShot uses 0.5 and Beam's owner constructor uses 10.
        /// </summary>
        public double Cooldown;
        /// <summary>
        /// Seconds left before the weapon is ready. A value of 0 or below counts as ready.
        /// </summary>
        public double CooldownTimer;

        /// <summary>
        /// Stays at -1 unless Beam's float constructor sets it.
        /// </summary>
        public float AimDirection;

       
        

        /// <summary>
        /// Any WeaponIndex not listed below gets NoFire, whose Fire() does nothing. ExcaliburShot
        /// is not reachable through this switch.
        /// </summary>
        public static EnemyWeapon GetWeapon(EnemyEntity  Own, WeaponIndex typ)
        {
            switch(typ)
            {
                case WeaponIndex.Normal:
                    return new EnemyWeapon(Own);
                case WeaponIndex.QuadShot:
                    return new EnemyWeapon_QuadShot(Own);
                case WeaponIndex.Harpoon:
                    return new EnemyWeapon_Harpoon(Own);
                case WeaponIndex.BeamShot:
                    return new EnemyWeapon_Beam(Own);
                case WeaponIndex.FlameThrower:
                    return new EnemyWeapon_Flamethrower(Own);
                case WeaponIndex.DoubleShot:
                    return new EnemyWeapon_DoubleShot(Own);
                case WeaponIndex.PowerShot:
                    return new EnemyWeapon_PowerShot(Own);
                case WeaponIndex.Kamikazi:
                    return new EnemyWeapon_Kamakazi(Own);
                case WeaponIndex.TripleShot:
                    return new EnemyWeapon_TripleShot(Own);
                case WeaponIndex.TrapMe:
                    return new EnemyWeapon_TrapMe(Own);
                case WeaponIndex.FireTwoShotAtPlayer:
                    return new EnemyWeapon_FireTwoShotAtPlayer(Own);
                case WeaponIndex.FireOneShotAtPlayer:
                    return new EnemyWeapon_FireOneShotAtPlayer(Own);
                default:
                    return new EnemyWeapon_NoFire(Own);   
            }
        }

        /// <summary>
        /// Each constructor starts the weapon ready to fire, with CooldownTimer at 0.
        /// </summary>
        public EnemyWeapon(EnemyEntity owner)
        {
            this.Owner = owner;
            Cooldown = 1.5; //1.5 second cooldown
            CooldownTimer = 0;
            AimDirection = -1;
        }
        /// <summary>
        /// Leaves Owner null; used by subclasses that are given an owner later.
        /// </summary>
        public EnemyWeapon()
        {
            Cooldown = 1.5; //1.5 second cooldown
            CooldownTimer = 0;
            AimDirection = -1;
        }

        /// <summary>
        /// Gives the weapon an owner (enemy that holds it.)
        /// </summary>
        public void AssignOwner(EnemyEntity owner)
        {
            this.Owner = owner;
        }

        /// <summary>
        /// Default firing sound at volume 0.5. Flamethrower overrides it with an empty body because
        /// its sound is a looping instance.
        /// </summary>
        public virtual void PlaySound()
        {
            GameManager._audio.PlaySound("Enemy_Fire_2_Blueish_Projectile", 0.5f);
        }
        
        /// <summary>
        ///  This function fires this enemies projectile.
        /// </summary>
        public virtual void Fire()
        {

            // Uses a fixed angle of Pi/2 whatever way the owner faces, at speed 7, where the aimed
            // overloads use speed 5.
            float dir = Maths.Pi/2;
            EnemyProjectileEntity projectile = new EnemyProjectileEntity(this.Owner.FiringLocation,dir,7f);
            EntityManager.AddEnemyProjectileEntity(projectile);
            
            PlaySound();
        }

        public virtual void Fire(float  dir)
        {
            EnemyProjectileEntity projectile = new EnemyProjectileEntity(this.Owner.FiringLocation, dir, 5f);
            EntityManager.AddEnemyProjectileEntity(projectile);
            PlaySound();
        }
        /// <summary>
        /// The base version only plays the sound and spawns nothing; Flamethrower supplies the real
        /// behaviour.
        /// </summary>
        public virtual void Fire(Player target)
        {
            PlaySound();
        }

        /// <summary>
        /// The same as Fire(float) here, with gameTime ignored. PowerShot overrides it to pass the
        /// time on to its projectile.
        /// </summary>
        public virtual void Fire(float dir, GameTime gameTime)
        {
            EnemyProjectileEntity projectile = new EnemyProjectileEntity(this.Owner.FiringLocation, dir, 5f);
            EntityManager.AddEnemyProjectileEntity(projectile);
            PlaySound();
        }


        /// <summary>
        /// Removes the enemy's weapon from play and upkeep(e.g. physical bodies and items.)
        /// </summary>
        public virtual void Unequip() { }

        /// <summary>
        /// This function updates the WEAPON. Very useful in times where we use gameTime / TotalTime / timeSinceLastFrame.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            // Counts down only while the timer is positive, so it can end slightly below zero. For
            // example, 0.01 minus a 0.016 s frame leaves -0.006, which is then left alone.
            if (CooldownTimer > 0)
            {
                CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
            }
        }

        /// <summary>
        /// This function is called to tell weapons to Draw their own things. 
        /// </summary>
        public virtual void Draw(GameTime gameTime) { }
    }


    /// <summary>
    /// Fires a burst of shots, one every half second.
    /// </summary>
    public class EnemyWeapon_ExcaliburShot : EnemyWeapon
    {
        /// <summary>
        /// Milliseconds since the last shot, added to on every Update. Because shotsLeft starts at
        /// 5, a new weapon fires a five-shot burst without any Fire call.
        /// </summary>
        private float chargeTime;
        private int shotsLeft = 5;
        public EnemyWeapon_ExcaliburShot(EnemyEntity owner)
            : base(owner)
        {

        }
        public override void Update(GameTime gameTime)
        {
            // The timer keeps growing while the burst is spent, so the first shot after Fire
            // refills the count comes on the very next Update.
            chargeTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // With 16 ms frames, chargeTime passes 500 on the 32nd frame (512 ms). It is then
            // reset to 0, so shots come about every half second until shotsLeft reaches 0.
            if (chargeTime > 500 && shotsLeft > 0)
            {
                chargeTime = 0;
                shotsLeft -= 1;
                //Fire
                Projectile_ExcaliburLanvoroShot projectile = new Projectile_ExcaliburLanvoroShot( Owner.FiringLocation, Owner.Direction, 25, Owner );
                EntityManager.AddEnemyProjectileEntity(projectile);
                PlaySound();
            }
        }

        public override void Fire()
        {
            // Rearms only after the burst has finished; calls made during a burst are ignored.
            // Later bursts are 10 shots rather than the first 5.
            if (shotsLeft == 0) shotsLeft = 10;
        }
    }
    public class EnemyWeapon_DoubleShot : EnemyWeapon
    {
        public Vector2 LocationTemp = new Vector2();
        public EnemyWeapon_DoubleShot(EnemyEntity owner)
            : base(owner)
        {
        }
        /// <summary>
        /// Places two shots on either side of FiringLocation, offset by pointOnACircle with radius
        /// 16 at the heading plus and minus Pi/2. Both fly along Owner.Direction + Pi, the reverse
        /// of the owner's facing.
        /// </summary>
        public override void Fire() {
            EnemyProjectileEntity projectile;
            projectile = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, Owner.Direction + Maths.Pi / 2), Owner.Direction + Maths.Pi, 5f);
            EnemyProjectileEntity projectile2;
            projectile2 = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, Owner.Direction - Maths.Pi / 2), Owner.Direction + Maths.Pi, 5f);


            EntityManager.AddEnemyProjectileEntity(projectile);
            EntityManager.AddEnemyProjectileEntity(projectile2);
            PlaySound();
        }

        /// <summary>
        /// Same pair as Fire(), but both shots fly along dir itself and the offsets are taken from
        /// dir.
        /// </summary>
        public override void Fire(float dir) {
            EnemyProjectileEntity projectile;
            projectile = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, dir + Maths.Pi / 2), dir, 5f);
            EnemyProjectileEntity projectile2;
            projectile2 = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, dir - Maths.Pi / 2), dir, 5f);


            EntityManager.AddEnemyProjectileEntity(projectile);
            EntityManager.AddEnemyProjectileEntity(projectile2);
            PlaySound();

        }
    }
    public class EnemyWeapon_FireOneShotAtPlayer : EnemyWeapon
    {

        public EnemyWeapon_FireOneShotAtPlayer(EnemyEntity owner)
            : base(owner)
        {

        }
        /// <summary>
        /// Only plays the sound; no projectile is created on this path.
        /// </summary>
        public override void Fire(float dir)
        {
            PlaySound();

        }

        /// <summary>
        /// EnemyWeapon that fires 1 shot at the nearest player.
        /// </summary>
        public override void Fire()
        {
            float dir;
            //find player
            bool foundPlayer;
            foundPlayer = false;
            // Owner stands in for "no player yet"; the later comparison with Owner decides whether
            // a target was found.
            Entity nearestPlayer = Owner;
            // Only players closer than 5000 units count. If every living player is at that
            // distance or farther, the forward shot is used.
            float nearestDistance = 5000;

            //Find nearest player (loop)
            if (!foundPlayer)
            {
                for (int i = 0; i != EntityManager.PlayerAvatars.Count; i++)
                {

                    if (!EntityManager.PlayerAvatars[i].isDead)
                    {
                        // Distance is measured from FiringLocation to the player's sprite middle,
                        // but the aim angle below uses the two Location values.
                        float distance = Maths.distance(Owner.FiringLocation, EntityManager.PlayerAvatars[i].Location + EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteMiddle);


                        // Strict less-than, so when two players are equally near the one earlier
                        // in PlayerAvatars is kept.
                        if (distance < nearestDistance)
                        {
                            nearestPlayer = EntityManager.PlayerAvatars[i];
                            nearestDistance = distance;

                        }
                    }


                }
            }
            if (nearestPlayer != Owner)
            {
                foundPlayer = true;
                // AngleToTarget's result goes through DegreeToRadian before it is used as a
                // projectile direction.
                dir = ExtentionMethods.DegreeToRadian(Maths.AngleToTarget(Owner.Location, nearestPlayer.Location));
                EnemyProjectileEntity projectile;
                // The single shot starts 16 units to the side of FiringLocation (offset at dir +
                // Pi/2) and flies at speed 6.
                projectile = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, dir + Maths.Pi / 2), dir, 6f);


                EntityManager.AddEnemyProjectileEntity(projectile);

            }
            //No player found: fire 1 shot forward.
            if (!foundPlayer)
            {
                EnemyProjectileEntity projectile;
                // Fallback shot flies along Owner.Direction + Pi, opposite the owner's facing.
                projectile = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, Owner.Direction + Maths.Pi / 2), Owner.Direction + Maths.Pi, 6f);


                EntityManager.AddEnemyProjectileEntity(projectile);

            }
            PlaySound();


        }
    }

    public class EnemyWeapon_FireTwoShotAtPlayer : EnemyWeapon
    {
 
        /// <summary>
        /// Uses the same nearest-player search as FireOneShotAtPlayer, but fires a side-by-side
        /// pair at speed 8.
        /// </summary>
        public EnemyWeapon_FireTwoShotAtPlayer(EnemyEntity owner)
            : base(owner)
        {

        }
        /// <summary>
        /// Only plays the sound; nothing is spawned.
        /// </summary>
        public override void Fire(float dir)
        {
            PlaySound();

        }

        /// <summary>
        /// EnemyWeapon that fires 2 shots at the nearest player.
        /// </summary>
        public override void Fire()
        {
            // The sound plays before the search, so it plays on every call whichever branch fires.
            PlaySound();
            float dir;
            //find player
            bool foundPlayer;
            foundPlayer = false;
            Entity nearestPlayer = Owner;
            // Players at 5000 units or farther are ignored, which sends the pair forward instead.
            float nearestDistance = 5000;

            //Find nearest player (loop)
            if (!foundPlayer)
            {
                for (int i = 0; i != EntityManager.PlayerAvatars.Count; i++)
                {

                    if (!EntityManager.PlayerAvatars[i].isDead)
                    {
                        float distance = Maths.distance(Owner.FiringLocation, EntityManager.PlayerAvatars[i].Location + EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteMiddle);


                        if (distance < nearestDistance)
                        {
                            nearestPlayer = EntityManager.PlayerAvatars[i];
                            nearestDistance = distance;

                        }
                    }


                }
            }
            if (nearestPlayer != Owner)
            {
                foundPlayer = true;
                dir = ExtentionMethods.DegreeToRadian(Maths.AngleToTarget(Owner.Location, nearestPlayer.Location));
                EnemyProjectileEntity projectile;
                // The two shots sit 16 units either side of FiringLocation and fly parallel along
                // dir.
                projectile = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, dir + Maths.Pi / 2), dir, 8f);
                EnemyProjectileEntity projectile2;
                projectile2 = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, dir - Maths.Pi / 2), dir, 8f);


                EntityManager.AddEnemyProjectileEntity(projectile);
                EntityManager.AddEnemyProjectileEntity(projectile2);

            }
            //No player found: fire 2 shots forward.
            if (!foundPlayer)
            {
                EnemyProjectileEntity projectile;
                // Fallback pair flies opposite the owner's facing, the same as DoubleShot.Fire().
                projectile = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, Owner.Direction + Maths.Pi / 2), Owner.Direction + Maths.Pi, 8f);
                EnemyProjectileEntity projectile2;
                projectile2 = new EnemyProjectileEntity(this.Owner.FiringLocation + Maths.pointOnACircle(16, Owner.Direction - Maths.Pi / 2), Owner.Direction + Maths.Pi, 8f);


                EntityManager.AddEnemyProjectileEntity(projectile);
                EntityManager.AddEnemyProjectileEntity(projectile2);

            }
            

        }
    }


    //Type: TripleShot
    //Is a 3 bullet spread firing pattern, fired three times in a row.
    public class EnemyWeapon_TripleShot : EnemyWeapon
    {
        /// <summary>
        /// Milliseconds since the last Fire call. The increment comes after the volley checks in
        /// Update.
        /// </summary>
        public float shotTime;
        /// <summary>
        /// Once set, stays true. Follow-up volleys stop because shots reaches 2, and Fire resets
        /// shots and shotTime to start again.
        /// </summary>
        public bool fired = false;
        /// <summary>
        /// Number of follow-up volleys already fired since the last Fire, from 0 to 2.
        /// </summary>
        public int shots = 0;
        /// <summary>
        /// Heading shared by the opening volley and both follow-ups, so all three volleys go the
        /// same way.
        /// </summary>
        public float dir;
        public EnemyWeapon_TripleShot(EnemyEntity owner)
            :base(owner)
        {
        }
        public override void Fire()
        {
            PlaySound();
            dir = Owner.Direction;
            EnemyProjectileEntity projectile;
            projectile = new EnemyProjectileEntity(Owner.FiringLocation, dir, 10);
            EnemyProjectileEntity projectile2;
            // Side shots are 0.52 radians (about 30 degrees) either side of the centre shot, all
            // at speed 10.
            projectile2 = new EnemyProjectileEntity(Owner.FiringLocation, dir + 0.52f, 10);
            EnemyProjectileEntity projectile3;
            projectile3 = new EnemyProjectileEntity(Owner.FiringLocation, dir - 0.52f, 10);

            EntityManager.AddEnemyProjectileEntity(projectile);
            EntityManager.AddEnemyProjectileEntity(projectile2);
            EntityManager.AddEnemyProjectileEntity(projectile3);
            // Each firing starts its own two follow-up volleys.
            fired = true;
            shots = 0;
            shotTime = 0;

        }

        /// <summary>
        /// Like Fire(), this stores dir in the field, so the follow-up volleys go the same way.
        /// </summary>
        public override void Fire(float dir)
        {
            this.dir = dir;
            EnemyProjectileEntity projectile;
            projectile = new EnemyProjectileEntity(Owner.FiringLocation, dir, 10);
            EnemyProjectileEntity projectile2;
            projectile2 = new EnemyProjectileEntity(Owner.FiringLocation, dir + 0.52f, 10);
            EnemyProjectileEntity projectile3;
            projectile3 = new EnemyProjectileEntity(Owner.FiringLocation, dir - 0.52f, 10);

            EntityManager.AddEnemyProjectileEntity(projectile);
            EntityManager.AddEnemyProjectileEntity(projectile2);
            EntityManager.AddEnemyProjectileEntity(projectile3);
            fired = true;
            shots = 0;
            shotTime = 0;
            PlaySound();
        }

        /// <summary>
        /// This replaces the base countdown, so CooldownTimer is not decremented here.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (fired)
            {
                // With 16 ms frames, shotTime reads 256 on the 17th Update after Fire, which
                // triggers the second volley. It reads 512 on the 33rd, which triggers the third.
                if (shots == 0 && shotTime > 250)
                {
                    shots += 1;
                    EnemyProjectileEntity projectile;
                    projectile = new EnemyProjectileEntity(Owner.FiringLocation, dir, 10);
                    EnemyProjectileEntity projectile2;
                    projectile2 = new EnemyProjectileEntity(Owner.FiringLocation, dir + 0.52f, 10);
                    EnemyProjectileEntity projectile3;
                    projectile3 = new EnemyProjectileEntity(Owner.FiringLocation, dir - 0.52f, 10);

                    EntityManager.AddEnemyProjectileEntity(projectile);
                    EntityManager.AddEnemyProjectileEntity(projectile2);
                    EntityManager.AddEnemyProjectileEntity(projectile3);
                }
                else if (shots == 1 && shotTime > 500)
                {
                    shots += 1;
                    EnemyProjectileEntity projectile;
                    projectile = new EnemyProjectileEntity(Owner.FiringLocation, dir, 10);
                    EnemyProjectileEntity projectile2;
                    projectile2 = new EnemyProjectileEntity(Owner.FiringLocation, dir + 0.52f, 10);
                    EnemyProjectileEntity projectile3;
                    projectile3 = new EnemyProjectileEntity(Owner.FiringLocation, dir - 0.52f, 10);

                    EntityManager.AddEnemyProjectileEntity(projectile);
                    EntityManager.AddEnemyProjectileEntity(projectile2);
                    EntityManager.AddEnemyProjectileEntity(projectile3);
                }
                // Time added here counts only from the next Update's checks.
                shotTime += (float)(gameTime.ElapsedGameTime.TotalMilliseconds);
            }
        }
        

    }
    
    //Type: NoFire.
    //Useless weapon. For enemies that don't fire.
    public class EnemyWeapon_NoFire : EnemyWeapon
    {
        /// <summary>
        /// Only Fire() is silenced. Fire(float) and Fire(float, GameTime) are inherited and still
        /// launch a base projectile.
        /// </summary>
        public EnemyWeapon_NoFire(EnemyEntity owner)
            : base(owner)
        {

        }
        public EnemyWeapon_NoFire()
        {

        }
        public override void Fire() { }
    }

    //Type: PowerShot
    //Fires 1 massive bullet
    public class EnemyWeapon_PowerShot : EnemyWeapon
    {
        /// <summary>
        /// Holds the most recent shot. It stays non-null after the first Fire, so Draw handles it
        /// on every frame from then on.
        /// </summary>
        public Projectile_PowerShot projectile = null;
        public EnemyWeapon_PowerShot(EnemyEntity owner)
            :base(owner)
        {
        }
        public EnemyWeapon_PowerShot()
        {
        }
        public override void Fire(float dir, GameTime gameTime)
        {
            // Spawns at Owner.Location rather than FiringLocation, and passes the owner and
            // gameTime to the projectile.
            projectile = new Projectile_PowerShot(Owner, Owner.Location, dir, gameTime);
            EntityManager.AddEnemyProjectileEntity(projectile);
            PlaySound();
        }
        /// <summary>
        /// Once a shot exists, each Draw passes the owner's charges to DrawStrech and then zeroes
        /// them and clears Invulnerable. Any charges gathered between frames are used up on the
        /// next draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (projectile != null)
            {
                projectile.DrawStrech(gameTime,Owner.charges);
                Owner.charges = 0;
                Owner.Invulnerable = false;
            }
        }
    }

    //Type: KamakaziShot
    //In 1frame,fires 1 bullet this kills the enemy owner.
    public class EnemyWeapon_Kamakazi : EnemyWeapon
    {
        public EnemyWeapon_Kamakazi(EnemyEntity owner)
            : base(owner)
        {

        }
        public EnemyWeapon_Kamakazi()
        {
        }
        public override void Fire()
        {
            // The projectile is built at the owner's Location with two zero arguments.
            Projectile_Kamikaze projectile = new Projectile_Kamikaze(Owner, Owner.Location, 0, 0);   
            EntityManager.AddEnemyProjectileEntity(projectile);
            // EntityManager.Remove marks the owner inactive and queues it. The next
            // EntityManager.Update sets its health to 0 and drops it from Enemies.
            EntityManager.Remove(Owner);
            PlaySound();

            
        }
    }

    //TYPE:QuadShot
    //Fires 4 bullets at once. Each bullet is 90 degrees from the last.
    //0.7853982 = 45 degree basis for first shot.
    public class EnemyWeapon_QuadShot : EnemyWeapon
    {
        public EnemyWeapon_QuadShot(EnemyEntity owner)
            : base(owner)
        {
            // The 0.5 s cooldown replaces the base 1.5 s.
            Cooldown = 0.5;
        }
        public EnemyWeapon_QuadShot()
        {
            Cooldown = 0.5;
        }

        public override void Fire()
        {
            // Starts the cooldown, but Fire does not check it, so any gating is left to the
            // caller.
            CooldownTimer = Cooldown;
            EnemyProjectileEntity projectile;
            // The four shots go along the fixed diagonals Pi/4, 3Pi/4, 5Pi/4 and 7Pi/4 at speed 5,
            // ignoring the owner's Direction.
            projectile = new EnemyProjectileEntity(this.Owner.FiringLocation, Maths.Pi / 4, 5f);
            EntityManager.AddEnemyProjectileEntity(projectile);

            projectile = new EnemyProjectileEntity(this.Owner.FiringLocation, Maths.Pi * 3 / 4, 5f);
            EntityManager.AddEnemyProjectileEntity(projectile);

            projectile = new EnemyProjectileEntity(this.Owner.FiringLocation, Maths.Pi * 5 / 4, 5f);
            EntityManager.AddEnemyProjectileEntity(projectile);

            projectile = new EnemyProjectileEntity(this.Owner.FiringLocation, Maths.Pi * 7 / 4, 5f);
            EntityManager.AddEnemyProjectileEntity(projectile);
            PlaySound();

        }
    }

    //Type: Flamethrower
    //Like a weapon the player has, with a looping flame sound.
    public class EnemyWeapon_Flamethrower : EnemyWeapon
    {
        /// <summary>
        /// These private fields hide the same-named fields of the base class, so only these ones
        /// hold the loaded flame sound.
        /// </summary>
        private SoundEffect flamethrower;
        private SoundEffectInstance fti;
        public EnemyWeapon_Flamethrower(EnemyEntity owner)
            :base(owner)
        {
            // Loads the loopable flame sound and creates one instance per weapon, which
            // Fire(Player) starts and Unequip stops.
            flamethrower = GameManager._Content.Load<SoundEffect>("Sounds\\Flame1_Loopable");
            fti = flamethrower.CreateInstance();
        }
        /// <summary>
        /// Sets only Cooldown; Owner stays null.
        /// </summary>
        public EnemyWeapon_Flamethrower(Player target)
        {
            Cooldown = 0.7;
        }
        /// <summary>
        /// Empty, so any inherited Fire path on this weapon makes no one-shot sound.
        /// </summary>
        public override void PlaySound()
        {
        }
        public override void Fire(Player target)
        {
            // Adds particles from FiringLocation toward target on every call. The sound is started
            // only while stopped, so calling this each frame does not restart it.
            GameManager.Flamethrower_ParticleSystem.AddParticles(this.Owner.FiringLocation, target);
            if (fti.State == SoundState.Stopped)
            {
                fti.Volume = 0.75f;

                if (!fti.IsLooped)
                    fti.IsLooped = true;

                fti.Play();
            }
        }

        /// <summary>
        /// Stops the looping flame sound, which would otherwise keep playing.
        /// </summary>
        public override void Unequip()
        {
            fti.Stop();
        }

        /// <summary>
        /// Does nothing. Flame comes only through Fire(Player), though Fire(float) is inherited and
        /// still spawns a base projectile.
        /// </summary>
        public override void Fire() { }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        

    }


    //Type: Beam
    //Fires 8 laser segments in a line in the aim direction.
    public class EnemyWeapon_Beam : EnemyWeapon
    {
        /// <summary>
        /// Lasers from the latest successful Fire, kept so that UnEquip can remove them.
        /// </summary>
        List<Projectile_EnemyLaser> projectiles;
        /// <summary>
        /// Heading vector passed to every laser.
        /// </summary>
        Vector2 direction;
        
        /// <summary>
        /// Uses a 10 s cooldown and fires along (0, -1) by default.
        /// </summary>
        public EnemyWeapon_Beam(EnemyEntity owner)
            : base(owner)
        {
            Cooldown = 10;
            projectiles = new List<Projectile_EnemyLaser>();
            direction = new Vector2(0, -1);//Default Direction is up.


        }

        /// <summary>
        /// Only angles exactly equal to these constants are matched: 3Pi/2 gives (0,-1), 0 gives
        /// (1,0) and Pi gives (-1,0). Pi/2 and any other value give (0,1). Cooldown stays at the
        /// base 1.5 s and Owner stays null.
        /// </summary>
        public EnemyWeapon_Beam(float aimDirection)
        {
            AimDirection = aimDirection;
                

            float Right = 0;
            float Left = Maths.Pi;
            
            float Up = Maths.Pi/2;
            float Down = Maths.Pi * 3 / 2;
            direction = new Vector2(0, 1);
            if (aimDirection == Down) direction = new Vector2(0, -1);
            else if (aimDirection == Right) direction = new Vector2(1, 0);
            else if (aimDirection == Left) direction = new Vector2(-1, 0);
            else if (aimDirection == Up) direction = new Vector2(0, 1);
            projectiles = new List<Projectile_EnemyLaser>();
        }
        public override void Fire()
        {
            if (CooldownTimer > 0)
                return; 

            // Cleared only when new lasers are fired, so UnEquip still knows the live ones after a
            // blocked Fire call.
            projectiles.Clear();

            //create 8 lasers
            //Timing to shoot laser.

            CooldownTimer = Cooldown;

                // Indexing projectiles[i] is valid because the list was cleared just before. Each
                // laser gets the owner, the shared direction, its index from 0 to 7 and the value
                // 0.5.
                for (int i = 0; i < 8; i += 1)
            {
              projectiles.Add(new Projectile_EnemyLaser(Owner, direction, i, 0.5));
              EntityManager.AddEnemyProjectileEntity(projectiles[i]);
            }
            PlaySound();
           

        }


        /// <summary>
        /// The same countdown as the base class; it is what lets Fire succeed again once 10 s have
        /// passed.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (CooldownTimer > 0)
            {
                CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
            }
        }

        /// <summary>
        /// Unequip, called through an EnemyWeapon reference, runs this.
        /// </summary>
        public override void Unequip()
        {
            UnEquip();
        }

        /// <summary>
        /// Queues every laser from the last firing through EntityManager.Remove. They leave the
        /// lists on the next EntityManager.Update.
        /// </summary>
        public void UnEquip()
        {
            for (int i = 0; i != projectiles.Count; i++)
            {
                EntityManager.Remove(projectiles[i]);
            }
        }
    }


    //Type: TrapMe
    //Spawns two trappers, one on each side of the screen. 
    //When they are both in position, the owner moves up to the nearest edge.
    //If one trapper dies, the owner drifts slowly sideways; if both die, it moves up.
    public class EnemyWeapon_TrapMe : EnemyWeapon
    {
        /// <summary>
        /// Both trappers are null until Fire runs; Update and Draw touch them only once fired is
        /// true.
        /// </summary>
        private EnemyEntity_Capture LeftTrapper, RightTrapper;
        public bool fired, leftReached, rightReached;

        /// <summary>
        /// The owner is made non-collidable here and again on every Update, which overrides
        /// anything else that sets Collidable.
        /// </summary>
        public EnemyWeapon_TrapMe(EnemyEntity owner) : base(owner)
        {
            Owner.Collidable = false;
        }
        public override void Fire()
        {
            fired = true;

            // Each trapper gets the owner and a horizontal start vector: -180 for the left one and
            // 1460 for the right one.
            LeftTrapper = new EnemyEntity_Capture(Owner, new Vector2(-180, 0));
            RightTrapper = new EnemyEntity_Capture(Owner, new Vector2(1460, 0));

            // Add only queues the trappers; they join the managed lists on the next
            // EntityManager.Update.
            EntityManager.Add(LeftTrapper);
            EntityManager.Add(RightTrapper);
            PlaySound();
        }
        public override void Update(GameTime gameTime)
        {
            Owner.Collidable = false;
            if (fired)
            {
                // Branches are checked in order on every frame, so the AI delegate and the trapper
                // positions are set again each Update while a condition holds.
                if (LeftTrapper.reached && RightTrapper.reached &&
                    LeftTrapper.health > 0 && RightTrapper.health > 0)
                {
                    Owner.DestinationNode = 9999; //Celebrate!
                    // Both trappers are in place and alive, so the owner is sent toward the
                    // nearest edge.
                    Owner.aiDelegate = AI.MoveUpToNearestEdge;

                    // Pins the left trapper to its destination's sprite middle, offset left by 25
                    // plus its own width and 60 less in Y.
                    LeftTrapper.Location = LeftTrapper.destination.Location
                    + LeftTrapper.destination.AnimationFlyWeight.SpriteMiddle
                    - new Vector2(25 + LeftTrapper.AnimationFlyWeight.Dimensions.X, 60);

                    // The right trapper uses a fixed offset of (42, 60) from its destination's
                    // sprite middle.
                    RightTrapper.Location = RightTrapper.destination.Location
                        + RightTrapper.destination.AnimationFlyWeight.SpriteMiddle
                        - new Vector2(42, 60);
                }
                else if (LeftTrapper.reached && RightTrapper.health <= 0 && LeftTrapper.health > 0)
                {
                    Owner.DestinationNode = 9999; //Celebrate!
                    // Only the left trapper survives, and it has reached its target, so the owner
                    // drifts right slowly.
                    Owner.aiDelegate = AI.MoveRightSlow;

                    LeftTrapper.Location = LeftTrapper.destination.Location
                    + LeftTrapper.destination.AnimationFlyWeight.SpriteMiddle
                    - new Vector2(25 + LeftTrapper.AnimationFlyWeight.Dimensions.X, 60);

                }
                else if (RightTrapper.reached && LeftTrapper.health <= 0 && RightTrapper.health > 0)
                {

                    Owner.DestinationNode = 9999; //Celebrate!
                    // Mirror case: only the right trapper survives and has reached its target, so
                    // the owner drifts left.
                    Owner.aiDelegate = AI.MoveLeftSlow;

                    RightTrapper.Location = RightTrapper.destination.Location
                        + RightTrapper.destination.AnimationFlyWeight.SpriteMiddle
                        - new Vector2(42, 60);
                }
                else if (LeftTrapper.health <= 0 && RightTrapper.health <= 0)
                {
                    // Both trappers are dead, so the owner moves up. This holds whether or not
                    // either one had reached its target.
                    Owner.DestinationNode = 9999; //Celebrate!
                    Owner.aiDelegate = AI.MoveUp;
                }
                else
                {

                    // No outcome has been decided yet; any trapper that has arrived is held in
                    // place while the other is still moving.
                    if (LeftTrapper.reached)
                    {
                        LeftTrapper.Location = LeftTrapper.destination.Location
                        + LeftTrapper.destination.AnimationFlyWeight.SpriteMiddle
                        - new Vector2(25 + LeftTrapper.AnimationFlyWeight.Dimensions.X, 60);
                    }
                    if (RightTrapper.reached)
                    {
                        RightTrapper.Location = RightTrapper.destination.Location
                        + RightTrapper.destination.AnimationFlyWeight.SpriteMiddle
                        - new Vector2(42, 60);
                    }
                }

            }
            // Counts the shared cooldown down after the trapper logic has run.
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            if (fired)
            {
                // Each trapper is drawn only while its health is above 0.
                if(LeftTrapper.health > 0)
                LeftTrapper.Draw(gameTime);

                if(RightTrapper.health > 0)
                 RightTrapper.Draw(gameTime);
            }
        }
    }
}
