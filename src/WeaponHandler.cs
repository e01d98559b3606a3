/*
 * Defines a weapon base with cooldown and rumble timers, and three weapons built on it that are
 * driven by a player's input calls and a per-frame Update. Calls such as KeyDown, KeyPress and
 * KeyReleased spawn projectiles through EntityManager.AddProjectileEntity only when a countdown
 * has reached zero, and Update counts time down by the frame's elapsed seconds. Flamethrower2ndGen
 * uses the inherited CooldownTimer, while the turret and charge weapons count Cooldown itself down
 * to zero. The charge weapon also runs a short burst that hides the avatar and sets the IsBursting
 * flag the collision code reads, then spawns a charge shot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
namespace DvS
{
    /// <summary>
    /// Weapon Class is the base class of all weapons. 
    /// You have full control over triggering mechanism
    /// </summary>
    /// 
    public class Weapon
    {
        #region Variables and objects
        // declare variables
        public Player Owner;
        /// <summary>
        /// Cooldown is the value CooldownTimer is reset to after a shot. CooldownTimer counts down
        /// in Update and blocks firing while it is above zero.
        /// </summary>
        public double Cooldown = 0;
        public double CooldownTimer = 0;
        /// <summary>
        /// Among the weapons here, only Weapon_Turret sets this, and it uses the flag to gate its
        /// countdown.
        /// </summary>
        public bool isActive = false;

        // rumble variables

        public double WeaponRumbleCoolDown;
        /// <summary>
        /// Set by the subclasses' Rumble overrides. Their Update then counts WeaponRumbleCoolDown
        /// down and stops the controller rumble when it reaches zero.
        /// </summary>
        public bool isRumbling = false;

        #endregion
        #region Initalization


        public Weapon(Player owner)
        {
            
            // Initalization
            Owner = owner;
            
            Cooldown = 0.2;
            CooldownTimer = 0;
            WeaponRumbleCoolDown = 0.1;

            // Initalization end
        }
        #endregion

        #region Public Methods

        public virtual void KeyPress()
        {
            
        }

        public virtual void UnEquip()
        {
            
        }

        public virtual void PlaySound()
        {

        }

        public virtual double GetMaxCoolDown()
        {
            return 0;
        }

        /// <summary>
        /// The base KeyDown fires nothing; it only starts the cooldown when the timer has run out.
        /// With Cooldown 0.2 and Update running between presses, a second press within 0.2 s of the
        /// first is ignored.
        /// </summary>
        public virtual void KeyDown()
        {
            if (CooldownTimer > 0)
            {
                return;
            }
            
            CooldownTimer = Cooldown;
        }

        public virtual void ResetWeaponRumbleCooldown()
        {
            WeaponRumbleCoolDown = 0.1;
        }
        public virtual void KeyDown(Vector2 location, float direction, float speed)
        {
            if (CooldownTimer > 0)
                return;
            

            CooldownTimer = Cooldown;
        }

        /// <summary>
        /// Uses the same gate as KeyDown, so in the base class a release also starts the cooldown.
        /// </summary>
        public virtual void KeyReleased()
        {
            if (CooldownTimer > 0)
                return;
             
            CooldownTimer = Cooldown;
        }

        public virtual void Rumble(float leftIntensity, float rightIntensity)
        {

        }
        /// <summary>
        /// CooldownTimer can end slightly below zero on its last frame, and any value at or below
        /// zero allows firing.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            if (CooldownTimer > 0)
                CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;
        }

        public virtual void ResetCoolDown()
        {
            
        }
        #endregion
    }
    public class Weapon_Flamethrower2ndGen : Weapon
    {
        #region Variables and Objects
        // declare variables
        private int SoundRand = 0;
        Vector2 FiringLocation;
        // declare objects
        SoundEffect flamethrower;
        SoundEffectInstance fti;
       
        /// <summary>
        /// The shot methods reset CooldownTimer from this field rather than from Cooldown; both are
        /// 0.4 s here.
        /// </summary>
        double FireballCooldown = 0.4;
        #endregion

        #region Initalization
        public Weapon_Flamethrower2ndGen(Player owner)
            : base(owner)
        {
            // Initalization
            Cooldown = 0.4;
            flamethrower = GameManager._Content.Load<SoundEffect>("Sounds\\Flame1_Loopable");
            // One reusable instance of the looping flame sound; KeyReleased stops it if it is
            // playing.
            fti = flamethrower.CreateInstance();
            WeaponRumbleCoolDown = 0.15f;
            // Initalization end
        }
        #endregion

        #region Overriden methods
        /// <summary>
        /// Dispatches on the owner's WeaponLevel, and a level outside 1..3 fires nothing.
        /// </summary>
        public override void KeyDown()
        {
            switch (Owner.WeaponLevel)
            {
                case 1:
                    KeyDownLv1();
                    break;
                case 2:
                    KeyDownLv2();
                    break;
                case 3:
                    KeyDownLv3();
                    break;
                default:
                    break;
            }
        }
        public override void ResetWeaponRumbleCooldown()
        {
            WeaponRumbleCoolDown = 0.15f;
        }

        /// <summary>
        /// Only this two-argument path sets isRumbling. The shot methods call
        /// Owner.controller.Rumble with a third argument directly and leave isRumbling unchanged.
        /// </summary>
        public override void Rumble(float left, float right)
        {
            isRumbling = true;
            Owner.controller.Rumble(left, right);
        }

          public override void PlaySound()
          {
              SoundRand = Maths.RandomBetween(1, 4);
              if (SoundRand == 1) GameManager._audio.PlaySound("fireball", 0.6f);
              else if (SoundRand == 2) GameManager._audio.PlaySound("fireball1", 0.6f);
              else GameManager._audio.PlaySound("fireball2", 0.6f);
          }

          #region weapon_Level1
          /// <summary>   
          /// Normal bullets
          /// </summary>
          public void KeyDownLv1()
          {
              if (CooldownTimer > 0)
                  return;

              CooldownTimer = FireballCooldown;
              // 4.712389 is 3π/2 radians, the angle every straight shot in this class uses.
              Projectile_StandardShot sProjectile = new Projectile_StandardShot(Owner, Owner.Avatar.FiringLocation, "Projectile", 4.712389f);
              EntityManager.AddProjectileEntity(sProjectile);
              Owner.controller.Rumble(0.15f, 0.15f, 0.15);
              PlaySound();
          }
          #endregion
          #region weapon_Level2
          public void KeyDownLv2()
          {

              if (CooldownTimer > 0)
                  return;
              CooldownTimer = FireballCooldown;
              FiringLocation.Y = Owner.Avatar.FiringLocation.Y;
              // Two shots leave 20 pixels right and left of the firing point. FiringLocation is a
              // reused field, so its Y is copied from the avatar on each volley.
              FiringLocation.X = Owner.Avatar.FiringLocation.X + 20f;
              Projectile_StandardShot sProjectile = new Projectile_StandardShot(Owner, FiringLocation, "Projectile", 4.712389f);
              EntityManager.AddProjectileEntity(sProjectile);
              PlaySound();
              FiringLocation.X = Owner.Avatar.FiringLocation.X - 20f;
              sProjectile = new Projectile_StandardShot(Owner, FiringLocation, "Projectile", 4.712389f);
              EntityManager.AddProjectileEntity(sProjectile);
              Owner.controller.Rumble(0.15f, 0.15f, 0.15);

          }
          #endregion
          #region weapon_Level3
          public void KeyDownLv3()
          {

              if (CooldownTimer > 0)
                  return;
              CooldownTimer = FireballCooldown;
              FiringLocation.Y = Owner.Avatar.FiringLocation.Y;
              FiringLocation.X = Owner.Avatar.FiringLocation.X + 20f;
              Projectile_StandardShot sProjectile = new Projectile_StandardShot(Owner, FiringLocation, "Projectile", 4.712389f);
              EntityManager.AddProjectileEntity(sProjectile);
              PlaySound();

              FiringLocation.X = Owner.Avatar.FiringLocation.X - 20f;
              sProjectile = new Projectile_StandardShot(Owner, FiringLocation, "Projectile", 4.712389f);
              EntityManager.AddProjectileEntity(sProjectile);
              // The two extra shots leave from the centre at 3π/2 minus and plus about 0.157 rad
              // (π/20), making four shots at this level.
              sProjectile = new Projectile_StandardShot(Owner, Owner.Avatar.FiringLocation, "Projectile", 4.5553093f);
              EntityManager.AddProjectileEntity(sProjectile);
              sProjectile = new Projectile_StandardShot(Owner, Owner.Avatar.FiringLocation, "Projectile", 4.8694687f);
              EntityManager.AddProjectileEntity(sProjectile);

              Owner.controller.Rumble(0.17f, 0.17f, 0.17);
          }
          #endregion
        

        /// <summary>
        /// Overrides the base release, so releasing the button does not touch CooldownTimer.
        /// </summary>
        public override void KeyReleased()
        {      
            if (fti.State == SoundState.Playing)
            {
                fti.Stop();
            }
            
        }
        public override void Update(GameTime gameTime)
        {
            // base.Update runs first to count CooldownTimer down, and the rumble timer is then
            // counted separately.
            base.Update(gameTime);

            if (isRumbling)
            {
                if (WeaponRumbleCoolDown > 0)
                {
                    WeaponRumbleCoolDown -= gameTime.ElapsedGameTime.TotalSeconds;
                }
                if (WeaponRumbleCoolDown <= 0)
                {
                    Owner.controller.StopRumble();
                    isRumbling = false;
                    ResetWeaponRumbleCooldown();
                }
            }

        }

        #endregion
    }
    public class Weapon_Turret : Weapon
    {
        #region Initalization
        /// <summary>
        /// For the turret, Cooldown is itself the countdown. Starting at 20 means the first shot is
        /// available only after 20 seconds of active Update calls.
        /// </summary>
        public Weapon_Turret(Player owner)
            : base(owner)
        {
            // Initalization
            Cooldown = 20;
            isActive = true;
            WeaponRumbleCoolDown = 0.2f;
            
            
            // Initalization end
        }

        #endregion

        #region Overriden methods

        public override void KeyDown()
        {
            // Fires when Cooldown has reached zero, then restores it to 20 through ResetCoolDown.
            if (Cooldown > 0)
            {
                return;
            }

            Projectile_Turret pt1 = new Projectile_Turret(Owner, Owner.Avatar.FiringLocation, 4.712389f, 0);
            EntityManager.AddProjectileEntity(pt1);
            ResetCoolDown();
            Owner.controller.Rumble(0.2f, 0.2f, 0.2);
        }

        public override void ResetCoolDown()
        {
            Cooldown = 20;
        }

        public override double GetMaxCoolDown()
        {
            return 20;
        }


        public override void ResetWeaponRumbleCooldown()
        {
            WeaponRumbleCoolDown = 0.2f;
        }

        public override void Rumble(float left, float right)
        {
            isRumbling = true;
            Owner.controller.Rumble(left, right);
        }


        /// <summary>
        /// Does not call base.Update, so CooldownTimer is not used here. Cooldown counts only while
        /// isActive and is pinned to 0 once at or below zero: 0.01 left minus a 0.0167 s frame
        /// gives -0.0067, which is set to 0 on the next frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (isRumbling)
            {
                if (WeaponRumbleCoolDown > 0)
                {
                    WeaponRumbleCoolDown -= gameTime.ElapsedGameTime.TotalSeconds;
                }
                if (WeaponRumbleCoolDown <= 0)
                {
                    Owner.controller.StopRumble();
                    isRumbling = false;
                    ResetWeaponRumbleCooldown();
                }
            }

            if (Cooldown > 0 && isActive)
                Cooldown -= gameTime.ElapsedGameTime.TotalSeconds;
            else
                if (isActive) { Cooldown = 0; }
        }

        #endregion
    }
    public class Weapon_Charge : Weapon
    {
        #region Variables and Objects

        private double InvinbicleLenght = 0.1;
        private double BurstLenght = 0.2;
        // Cooldown time
        float[] cooldown = { 15, 15, 15 };
        Projectile_ChargeShot projectile;

        /// <summary>
        /// isBurstingWithENERGY marks the burst phase that KeyPress starts and Update ends.
        /// </summary>
        bool isBurstingWithENERGY;
        bool ProjectileActivated;

        #endregion
        #region Initalization
        /// <summary>
        /// Cooldown starts from the per-level array indexed by WeaponLevel - 1, so WeaponLevel must
        /// be 1 to 3 or the lookup throws IndexOutOfRangeException.
        /// </summary>
        public Weapon_Charge(Player owner)
            : base(owner)
        {
            // Initalization
            Cooldown = cooldown[Owner.WeaponLevel - 1];
            WeaponRumbleCoolDown = 2;
            // Initalization end
        }
        #endregion

        #region Overriden methods

        public override void ResetWeaponRumbleCooldown()
        {
            WeaponRumbleCoolDown = 2;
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
            isRumbling = true;
            Owner.controller.Rumble(left, right);
        }

        public override void Update(GameTime gameTime)
        {

            // Cooldown counts down to zero, and a negative remainder is set to 0 on the following
            // frame.
            if (Cooldown > 0)
                Cooldown -= gameTime.ElapsedGameTime.TotalSeconds;
            else
                if (Cooldown <= 0) { Cooldown = 0; }

            if (isRumbling)
            {
                if (WeaponRumbleCoolDown > 0)
                {
                    WeaponRumbleCoolDown -= gameTime.ElapsedGameTime.TotalSeconds;
                }
                if (WeaponRumbleCoolDown <= 0)
                {
                    Owner.controller.StopRumble();
                    isRumbling = false;
                    ResetWeaponRumbleCooldown();
                }
            }

            // During the burst the avatar is hidden for BurstLenght seconds (0.2). With several
            // avatars, the avatar at index Owner.Avatar.ID is hidden; with one avatar, index 0 is
            // hidden.
            if (isBurstingWithENERGY == true)
            {
                if (BurstLenght > 0)
                {
                    if (EntityManager.PlayerAvatars.Count > 1)
                    {
                        GameManager.Players[Owner.ID].Avatar.DrawEntity = false;
                        EntityManager.PlayerAvatars[Owner.Avatar.ID].DrawEntity = false;
                        BurstLenght -= gameTime.ElapsedGameTime.TotalSeconds;
                    }
                    else
                    {
                        GameManager.Players[Owner.ID].Avatar.DrawEntity = false;
                        EntityManager.PlayerAvatars[0].DrawEntity = false;
                        BurstLenght -= gameTime.ElapsedGameTime.TotalSeconds;
                    }
                }
                else
                {
                    // When the burst time is used up, a charge shot with angle and speed 0 is
                    // spawned at the sprite middle and a 2-second strong rumble starts. The avatar
                    // is shown again with speed 0, and the burst and cooldown values are reset for
                    // the next use.
                    projectile = new Projectile_ChargeShot(Owner,
                        Owner.Avatar.AnimationFlyWeight.SpriteMiddle, 0f, 0f);
                    EntityManager.AddProjectileEntity(projectile);
                    Owner.controller.Rumble(0.8f, 0.8f, 2);

                    GameManager.Players[Owner.ID].Avatar.DrawEntity = true;
                    if (EntityManager.PlayerAvatars.Count > 1)
                        EntityManager.PlayerAvatars[Owner.ID].DrawEntity = true;
                    else
                        EntityManager.PlayerAvatars[0].DrawEntity = true;
                    Owner.Avatar.DrawEntity = true;

                    isBurstingWithENERGY = false;
                    GameManager.Players[Owner.ID].IsBursting = false;
                    Owner.Avatar.Speed = 0f;
                    BurstLenght = 0.2;
                    Owner.IsBursting = false;
                    Cooldown = cooldown[Owner.WeaponLevel - 1];
                    InvinbicleLenght = 0.1;
                }
            }
        }

        /// <summary>
        /// Holding the button does nothing for this weapon; firing goes through KeyPress.
        /// </summary>
        public override void KeyDown()
        {
        }
        
        /// <summary>
        /// Starts a burst only when Cooldown is at zero. It emits the charge particles and marks
        /// the owner bursting, which the collision code turns into contact damage against enemies.
        /// It also adds 21 to the avatar's speed until Update sets it back to 0.
        /// </summary>
        public override void KeyPress()
        {
            if (Cooldown > 0)
                return;

            GameManager.ChargeFireOnce_ParticleSystem.AddParticles(Owner.Avatar.FiringLocation, Owner);
            isBurstingWithENERGY = true;
            Owner.IsBursting = true;
            Owner.Avatar.Speed += 21;
        }

        



        #endregion

    }
   
    
}
