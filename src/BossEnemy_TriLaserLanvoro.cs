/*
 * Runs a boss that sweeps left and right across a 1280-wide area and carries three turrets, a
 * middle one and two side ones. It creates them, registers them with EntityManager and repins them
 * to fixed offsets every frame. Each turret repeats a cycle: wait, charge, fire a vertical beam
 * that respawns any living player standing in its horizontal span, then return to its shield. The
 * turrets' health picks a phase, and the Dead flags make each phase reset speed, fire timing and
 * harpoon-enemy spawn rate once on entry. With every turret gone the boss drifts, flashes and ends
 * the level.
 */
using System;

using System.Collections.Generic;



using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    /// <summary>
    /// The body sets Invulnerable and clears Collidable and CanGrab. Phase and defeat are decided
    /// solely by the health of the three BossHitBox turrets.
    /// </summary>
    public class BossEnemy_TriLaserLanvoro : EnemyEntity
    {
        /// <summary>
        /// Turret entities owned by the boss. Their Location is rewritten at the end of every
        /// Update, and they are drawn only from this class's Draw.
        /// </summary>
        private BossHitBox MiddleLaser;
        private BossHitBox LeftLaser;
        private BossHitBox RightLaser;
        private float prog;
        private bool mainFire = false;
        private bool leftFire = false;
        private bool rightFire = false;
        /// <summary>
        /// Upper bound on Speed, set by the phase every frame. Only the positive side is clamped.
        /// </summary>
        private float maxSpeed;
        private bool go = true;
        /// <summary>
        /// Milliseconds a side's spawn timer must exceed before a harpoon enemy is spawned for it.
        /// </summary>
        private float HookSpawnInterval = 10000f;
        /// <summary>
        /// Spawn timers start 5000 ms apart. With a 10000 ms interval, the RightSpawnTime enemy
        /// appears after just over 5000 ms and the LeftSpawnTime one after just over 10000 ms, and
        /// they keep alternating 5000 ms apart.
        /// </summary>
        private float LeftSpawnTime = 0f;
        private float RightSpawnTime = 5000f;
        /// <summary>
        /// Charge accumulated in milliseconds while a turret charges. Once it passes the turret's
        /// max charge, it drains at twice the frame time while the beam fires, so a beam lasts
        /// about half as long as its charge.
        /// </summary>
        private float MiddleChargeTime = 0f;
        private float RightChargeTime = 0f;
        private float LeftChargeTime = 0f;
        /// <summary>
        /// Milliseconds between the starts of two charges of the same turret, shared by all three
        /// turrets.
        /// </summary>
        private float FireInterval = 10000f;
        /// <summary>
        /// Since-last timers are pre-loaded so the turrets don't open fire together. With
        /// FireInterval 10000, the middle turret first charges after just over 2500 ms and both
        /// sides after just over 7500 ms.
        /// </summary>
        private float LeftSinceLast = 2500f;
        private float RightSinceLast = 2500f;
        private float MiddleSinceLast = 7500f;
        /// <summary>
        /// Charge, in milliseconds, a turret must exceed before its beam fires.
        /// </summary>
        private float MiddleMaxCharge = 2000f;
        private float RightMaxCharge = 1000f;
        private float LeftMaxCharge = 1000f;
        /// <summary>
        /// True when a turret is not charging. It is then either firing (charge time above 0) or
        /// idle behind its shield (charge time 0).
        /// </summary>
        private bool MiddleCoolDown = true;
        private bool LeftCoolDown = true;
        private bool RightCoolDown = true;
        /// <summary>
        /// Set once a turret's destruction has been handled. It stops that turret's cycle and lets
        /// each phase's reset block run only on the first frame of that phase.
        /// </summary>
        private bool MiddleDead = false;
        private bool RightDead = false;
        private bool LeftDead = false;
        /// <summary>
        /// Switches Update to the defeat sequence for the rest of the boss's life.
        /// </summary>
        private bool blowingUp = false;
        private bool BlowingUpSoundPlaying = false;
        /// <summary>
        /// Milliseconds spent in the defeat sequence; after 5000 the boss removes itself.
        /// </summary>
        private float blowUpTime = 0;

        //Music stuff
        private bool SongIsPlaying = false;
        private bool fullPlay = false;
        private double timeBeforeMusicLoop = 5d;
        

        /// <summary>
        /// Turrets start shielded with Invulnerable set; Update clears that flag only once a charge
        /// begins.
        /// </summary>
        public BossEnemy_TriLaserLanvoro() : base()
        {
            AnimationFlyWeight = new AnimationFlyWeight("TrilaserLanvoro");
            CanGrab = false;
            Invulnerable = true;
            Collidable = false;
            // The hit points given here are replaced below: the middle turret ends up with 20 and
            // each side with 10.
            MiddleLaser = new BossHitBox("TrilaserLanvoroMainLaser", 100);
            LeftLaser = new BossHitBox("TrilaserLanvoroSideLaser", 30);
            RightLaser = new BossHitBox("TrilaserLanvoroSideLaser", 30);
            MiddleLaser.AnimationFlyWeight.gotoAnim("Shield", false);
            LeftLaser.AnimationFlyWeight.gotoAnim("Shield", false);
            RightLaser.AnimationFlyWeight.gotoAnim("Shield", false);
            MiddleLaser.Invulnerable = true;
            LeftLaser.Invulnerable = true;
            RightLaser.Invulnerable = true;
            LeftLaser.health = 10;
            RightLaser.health = 10;
            MiddleLaser.health = 20;
            MiddleLaser.CanGrab = false;
            RightLaser.CanGrab = false;
            LeftLaser.CanGrab = false;
            MiddleLaser.AnimationFlyWeight.FrameSpeed = 0.03f;
            RightLaser.AnimationFlyWeight.FrameSpeed = 0.03f;
            LeftLaser.AnimationFlyWeight.FrameSpeed = 0.03f;
            RightLaser.CanGrab = false;
            LeftLaser.CanGrab = false;
            // The turrets are added to EntityManager as separate entities; the boss only positions
            // and draws them.
            EntityManager.Add(MiddleLaser);
            EntityManager.Add(LeftLaser);
            EntityManager.Add(RightLaser);
            Invulnerable = true;
        }

        /// <summary>
        /// Each frame either runs the fight or the defeat drift. The fight covers phase selection
        /// from turret health, edge bounce, acceleration, the three turret cycles, harpoon spawns
        /// and movement. In both cases the turrets are repinned to the body.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (!blowingUp)
            {
                // Hit flash: flickerValue drops by 1625 per frame, and the remainder modulo 1000
                // becomes the fade. This gives a flicker while flickerFrames counts down frames.
                if (health != mHealth && flickerFrames > 0)
                {
                    flickerValue -= (1000 / 4) * 6.5;
                    Fade = (float)flickerValue % 1000 / 1000f;
                    flickerFrames -= 1;
                }
                else
                    Fade = 1;
                prog += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // All timers advance every frame, even for destroyed turrets. Since-last timers
                // also keep running during a charge, so a turret's cycle length is FireInterval
                // counted from one charge start to the next.
                LeftSpawnTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                RightSpawnTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                LeftSinceLast += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                RightSinceLast += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                MiddleSinceLast += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Opening phase, with all turrets alive: a slow sweep with max speed 3 and
                // acceleration 0.1.
                if (MiddleLaser.health > 0 && RightLaser.health > 0 && LeftLaser.health > 0)
                {
                    maxSpeed = 3;
                    Acceleration = 0.1f;
                }
                else if (MiddleLaser.health <= 0 && RightLaser.health > 0 && LeftLaser.health > 0)
                {
                    maxSpeed = 6;
                    Acceleration = 0.5f;
                    if (!MiddleDead)
                    {
                        FireInterval = 5000;
                        LeftSinceLast = 2500;
                        RightSinceLast = 0;
                        RightChargeTime = 0;
                        LeftChargeTime = 0;
                        RightMaxCharge = 2500;
                        LeftMaxCharge = 2500;
                        HookSpawnInterval = 15000;
                        LeftSpawnTime = 6000;
                        RightSpawnTime = 4500;
                    }
                    MiddleLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                    MiddleDead = true;
                    GameManager._audio.StopSound("Big_Laser");
                }
                else
                {
                    // Every remaining case has at least one side turret destroyed; in this branch
                    // the middle turret is still alive.
                    if (MiddleLaser.health > 0)
                    {
                        // Exactly one side turret is destroyed, because the all-alive case was
                        // taken above.
                        if (RightLaser.health > 0 || LeftLaser.health > 0)
                        {
                            // The right turret is still alive, so the left one is lost. On first
                            // entry the boss speeds up to 9, the middle charges for 3000 ms and
                            // the right for 750 ms. The right starts after 2500 ms and the middle
                            // after 5000 ms. Both harpoon timers restart, so both sides spawn
                            // together every 7000 ms.
                            if (RightLaser.health > 0 && !RightDead)
                            {
                                LeftLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                                if (!LeftDead)
                                {
                                    maxSpeed = 9f;
                                    Acceleration = 0.5f;
                                    FireInterval = 5000;
                                    MiddleSinceLast = 0;
                                    RightSinceLast = 2500;
                                    RightChargeTime = 0;
                                    MiddleChargeTime = 0;
                                    RightMaxCharge = 750;
                                    MiddleMaxCharge = 3000;
                                    HookSpawnInterval = 7000;
                                    LeftSpawnTime = 0;
                                    RightSpawnTime = 0;
                                }
                                LeftDead = true;
                                GameManager._audio.StopSound("Small_Laser");
                            }
                            else
                            {
                                RightLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                                if (!RightDead)
                                {
                                    maxSpeed = 9f;
                                    Acceleration = 0.5f;
                                    FireInterval = 5000;
                                    MiddleSinceLast = 0;
                                    LeftSinceLast = 2500;
                                    LeftChargeTime = 0;
                                    MiddleChargeTime = 0;
                                    LeftMaxCharge = 750;
                                    MiddleMaxCharge = 3000;
                                    HookSpawnInterval = 7000;
                                    LeftSpawnTime = 0;
                                    RightSpawnTime = 0;
                                }
                                RightDead = true;
                                GameManager._audio.StopSound("Small_Laser");
                            }
                        }
                        else
                        {
                            LeftLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                            RightLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                            if (!RightDead || !LeftDead)
                            {
                                maxSpeed = 5;
                                Acceleration = 0.05f;
                                FireInterval = 2000;
                                MiddleSinceLast = 0;
                                MiddleChargeTime = 0;
                                MiddleMaxCharge = 1000;
                                HookSpawnInterval = 5000;
                                LeftSpawnTime = 0;
                                RightSpawnTime = 0;
                            }
                            LeftDead = true;
                            GameManager._audio.StopSound("Small_Laser");
                            RightDead = true;
                        }
                    }
                    else
                    {
                        // Middle and left are destroyed, so the right is the last turret. It
                        // charges 1000 ms every 2000 ms, with max speed 9 and acceleration 1.
                        if (RightLaser.health > 0)
                        {
                            MiddleLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                            LeftLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                            if (!LeftDead || !MiddleDead)
                            {
                                maxSpeed = 9;
                                Acceleration = 1f;
                                FireInterval = 2000;
                                RightSinceLast = 0;
                                RightChargeTime = 0;
                                RightMaxCharge = 1000;
                                HookSpawnInterval = 5000;
                                LeftSpawnTime = 0;
                                RightSpawnTime = 0;
                            }
                            LeftDead = true;
                            MiddleDead = true;
                            GameManager._audio.StopSound("Small_Laser");
                            GameManager._audio.StopSound("Big_Laser");
                        }
                        else
                        {
                            // Middle and right are destroyed, so the left is the last turret, with
                            // the same timing as the right-only case.
                            if (LeftLaser.health > 0)
                            {
                                MiddleLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                                RightLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                                if (!RightDead || !MiddleDead)
                                {
                                    maxSpeed = 9;
                                    Acceleration = 1f;
                                    FireInterval = 2000;
                                    LeftSinceLast = 0;
                                    LeftChargeTime = 0;
                                    LeftMaxCharge = 1000;
                                    HookSpawnInterval = 5000;
                                    LeftSpawnTime = 0;
                                    RightSpawnTime = 0;
                                }
                                MiddleDead = true;
                                GameManager._audio.StopSound("Big_Laser");
                                RightDead = true;
                                GameManager._audio.StopSound("Small_Laser");
                            }
                            else
                            {
                                blowingUp = true;
                                MiddleDead = true;
                                RightDead = true;
                                LeftDead = true;
                                GameManager._audio.StopSound("Small_Laser");
                                GameManager._audio.StopSound("Small_Laser");
                                GameManager._audio.StopSound("Big_Laser");
                                MiddleLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                                RightLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                                LeftLaser.AnimationFlyWeight.gotoAnim("Broken", false);
                                Camera.flash(5000, Color.White, true, true);

                                for (int i = 0; i != GameManager.Players.Count; i++)
                                {
                                    if (GameManager.Players[i].Active)
                                        GameManager.Players[i].controller.Rumble(0.4f, 0.4f,5);
                                }
                            }
                        }
                    }

                }
                // Edge bounce: Direction becomes 0 at the left edge and Pi at the right edge, and
                // the Direction check makes it happen once per contact. Speed is negated too, and
                // since only the top of Speed is clamped, acceleration carries it back up, for
                // example from -3 to 3 in 60 frames at 0.1 per frame.
                if (Location.X < 0f && Direction != 0f)
                {
                    Direction = 0f;
                    Speed *= -1f;
                }
                else if (Location.X + AnimationFlyWeight.Dimensions.X > 1280f && Direction != MathHelper.Pi)
                {
                    Direction = MathHelper.Pi;
                    Speed *= -1f;
                }
                Speed += Acceleration;
                if (Speed > maxSpeed)
                {
                    Speed = maxSpeed;
                }
                // Middle turret cycle, skipped once it is destroyed. The steps run in order: start
                // charge, charge, fire and drain, switch to fire, return to shield.
                if (!MiddleDead)
                {
                    // Starting a charge resets the since-last timer and plays the big laser sound.
                    if (MiddleSinceLast > FireInterval)
                    {
                        MiddleSinceLast = 0;
                        MiddleCoolDown = false;
                        GameManager._audio.PlaySound("Big_Laser", 1);
                    }
                    // Invulnerable is cleared while charging and set again only once the charge
                    // has drained, so the turret stays open through the firing phase too.
                    if (!MiddleCoolDown)
                    {
                        MiddleChargeTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        MiddleLaser.AnimationFlyWeight.gotoAnim("Charge", false);
                        MiddleLaser.Invulnerable = false;
                    }
                    // While firing, the charge drains at double rate. Every frame, any living
                    // avatar whose sprite middle lies strictly between the turret's x and x + 280
                    // is respawned through its Player. For example, a 2000 ms charge reached at 16
                    // ms frames ends at 2016; draining 32 per frame takes 63 frames, about 1 s.
                    if (MiddleCoolDown && MiddleChargeTime > 0)
                    {
                        MiddleChargeTime -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 2f;
                        for (int i = 0; i != EntityManager.PlayerAvatars.Count; i++)
                        {
                            if (!EntityManager.PlayerAvatars[i].isDead && EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteMiddle.X + EntityManager.PlayerAvatars[i].Location.X > MiddleLaser.Location.X && EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteMiddle.X + EntityManager.PlayerAvatars[i].Location.X < MiddleLaser.Location.X + 280f)
                            {
                                GameManager.Players[EntityManager.PlayerAvatars[i].ID].Respawn();
                            }
                        }
                    }
                    // This check comes after the drain step, so draining starts on the frame after
                    // the switch to firing.
                    if (!MiddleCoolDown && MiddleChargeTime > MiddleMaxCharge)
                    {
                        MiddleCoolDown = true;
                        MiddleLaser.AnimationFlyWeight.gotoAnim("Fire", false);
                    }
                    // A drained charge may be negative, so it is clamped to 0 before the turret
                    // goes back to its shield.
                    if (MiddleCoolDown && MiddleChargeTime <= 0)
                    {
                        MiddleChargeTime = 0;
                        MiddleLaser.AnimationFlyWeight.gotoAnim("Shield", false);
                        MiddleLaser.Invulnerable = true;
                    }
                }
                // Left turret: the same cycle as the middle one, with a quieter sound and a
                // 200-wide beam span.
                if (!LeftDead)
                {
                    if (LeftSinceLast > FireInterval)
                    {
                        LeftSinceLast = 0;
                        LeftCoolDown = false;
                        GameManager._audio.PlaySound("Small_Laser", 0.6f);
                    }
                    if (!LeftCoolDown)
                    {
                        LeftChargeTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        LeftLaser.AnimationFlyWeight.gotoAnim("Charge", false);
                        LeftLaser.Invulnerable = false;
                    }
                    if (LeftCoolDown && LeftChargeTime > 0)
                    {
                        LeftChargeTime -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 2f;
                        for (int i = 0; i != EntityManager.PlayerAvatars.Count; i++)
                        {
                            if (!EntityManager.PlayerAvatars[i].isDead && EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteMiddle.X + EntityManager.PlayerAvatars[i].Location.X> LeftLaser.Location.X && EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteMiddle.X + EntityManager.PlayerAvatars[i].Location.X < LeftLaser.Location.X + 200f)
                            {
                                GameManager.Players[EntityManager.PlayerAvatars[i].ID].Respawn();
                            }
                        }
                    }
                    if (!LeftCoolDown && LeftChargeTime > LeftMaxCharge)
                    {
                        LeftCoolDown = true;
                        LeftLaser.AnimationFlyWeight.gotoAnim("Fire", false);
                    }
                    if (LeftCoolDown && LeftChargeTime <= 0)
                    {
                        LeftChargeTime = 0;
                        LeftLaser.AnimationFlyWeight.gotoAnim("Shield", false);
                        LeftLaser.Invulnerable = true;
                    }
                }
                // Right turret: the same cycle as the left one, with a 200-wide beam span.
                if (!RightDead)
                {
                    if (RightSinceLast > FireInterval)
                    {
                        RightSinceLast = 0;
                        RightCoolDown = false;
                        GameManager._audio.PlaySound("Small_Laser", 0.6f);
                    }
                    if (!RightCoolDown)
                    {
                        RightChargeTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        RightLaser.AnimationFlyWeight.gotoAnim("Charge", false);
                        RightLaser.Invulnerable = false;
                    }
                    if (RightCoolDown && RightChargeTime > 0)
                    {
                        RightChargeTime -= (float)gameTime.ElapsedGameTime.TotalMilliseconds * 2f;
                        for (int i = 0; i != EntityManager.PlayerAvatars.Count; i++)
                        {
                            if (!EntityManager.PlayerAvatars[i].isDead && EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteMiddle.X+ EntityManager.PlayerAvatars[i].Location.X > RightLaser.Location.X && EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteMiddle.X + EntityManager.PlayerAvatars[i].Location.X < RightLaser.Location.X + 200f)
                            {
                                GameManager.Players[EntityManager.PlayerAvatars[i].ID].Respawn();
                            }
                        }
                    }
                    if (!RightCoolDown && RightChargeTime > RightMaxCharge)
                    {
                        RightCoolDown = true;
                        RightLaser.AnimationFlyWeight.gotoAnim("Fire", false);
                    }
                    if (RightCoolDown && RightChargeTime <= 0)
                    {
                        RightChargeTime = 0;
                        RightLaser.AnimationFlyWeight.gotoAnim("Shield", false);
                        RightLaser.Invulnerable = true;
                    }
                }
                // When the RightSpawnTime timer passes the interval, a harpoon enemy is placed
                // just above the top edge at x = 30 and moves straight down at speed 4.
                if (RightSpawnTime > HookSpawnInterval)
                {
                    RightSpawnTime = 0;
                    EnemyEntity e1 = new EnemyEntity();
                    e1.AnimationFlyWeight = new AnimationFlyWeight("Hooker");
                    e1.aiDelegate = AI.AIRoutines[AIType.HarpoonPlayer];
                    e1.CurrentWeapon = EnemyWeapon.GetWeapon(e1, WeaponIndex.Harpoon);
                    e1.Location = new Vector2(30.0f, e1.AnimationFlyWeight.Dimensions.Y * -1);
                    e1.Speed = 4f;
                    e1.Direction = MathHelper.PiOver2;
                    EntityManager.Add(e1);
                }
                // The LeftSpawnTime enemy is mirrored: flipped horizontally, with its right edge
                // at x = 1250.
                if (LeftSpawnTime > HookSpawnInterval)
                {
                    LeftSpawnTime = 0;
                    EnemyEntity e2 = new EnemyEntity();
                    e2.AnimationFlyWeight = new AnimationFlyWeight("Hooker");
                    e2.aiDelegate = AI.AIRoutines[AIType.HarpoonPlayer];
                    e2.CurrentWeapon = EnemyWeapon.GetWeapon(e2, WeaponIndex.Harpoon);
                    e2.Location = new Vector2(1250 - e2.AnimationFlyWeight.Dimensions.X, e2.AnimationFlyWeight.Dimensions.Y * -1);
                    e2.Speed = 4f;
                    e2.Direction = MathHelper.PiOver2;
                    e2.effect = SpriteEffects.FlipHorizontally;
                    EntityManager.Add(e2);
                }
                // Movement is applied last, after this frame's phase, bounce and speed clamp.
                Location += Maths.pointOnACircle(Speed, Direction);                
            }
            else
            {
                // Defeat drift: a sine wobble of up to 5 units per frame sideways, plus a sink of
                // 0.3 units per frame.
                Location.X += (float)Math.Sin(blowUpTime * 0.05f) * 5;
                Location.Y += 0.3f;
                blowUpTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // The defeat sound plays once, guarded by BlowingUpSoundPlaying.
                if (!BlowingUpSoundPlaying)
                {
                    GameManager._audio.PlaySound("BossDefeat",0.7f);
                    BlowingUpSoundPlaying = true;
                }
                if (fade > 1)
                    fade -= 0.0001f;
                // After 5000 ms of drifting the boss removes itself and ends the level.
                if (blowUpTime > 5000)
                {
                    EntityManager.Remove(this);
                    GameManager.EndLevel();
                }

            }
            // Runs in both branches, so the turrets follow the body during the defeat drift too;
            // offsets are from the body's Location.
            MiddleLaser.Location = Location + new Vector2(194f, 235f);
            RightLaser.Location = Location + new Vector2(505f, 165f);
            LeftLaser.Location = Location + new Vector2(-40f, 165f);
        }

        /// <summary>
        /// Draws the body first. Then, for each living turret, it draws a beam sprite: the charge
        /// sprite while charging, the Shoot sprite while firing. The turrets go on top. All beams
        /// use the body's Fade as a red tint: green and blue scale with Fade, so Fade 0 gives pure
        /// red.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            Color flashRed = new Color(255, (int)(255 * Fade), (int)(255 * Fade), 255);
            base.Draw(gameTime);
            if (!MiddleCoolDown && MiddleLaser.health > 0)
                GameManager._Sprites["MainLaser"].DrawStretched(gameTime, MiddleLaser.Location + new Vector2(48f, 170f), SpriteEffects.None, 1, flashRed, 0, 1, new Vector2(1, 1280), false);
            if (!LeftCoolDown && LeftLaser.health > 0)
                GameManager._Sprites["SideLaser"].DrawStretched(gameTime, LeftLaser.Location + new Vector2(69f, 160f), SpriteEffects.None, 1, flashRed, 0, 1, new Vector2(1, 1280), false);
            if (!RightCoolDown && RightLaser.health > 0)
                GameManager._Sprites["SideLaser"].DrawStretched(gameTime, RightLaser.Location + new Vector2(69f, 160f), SpriteEffects.None, 1, flashRed, 0, 1, new Vector2(1, 1280), false);
            if (MiddleCoolDown && MiddleChargeTime > 0 && MiddleLaser.health > 0)
                GameManager._Sprites["MainLaserShoot"].DrawStretched(gameTime, MiddleLaser.Location + new Vector2(50f, 160f), SpriteEffects.None, 1, flashRed, 0, 1, new Vector2(1, 1280), false);
            if (LeftCoolDown && LeftChargeTime > 0 && LeftLaser.health > 0)
                GameManager._Sprites["SideLaserShoot"].DrawStretched(gameTime, LeftLaser.Location + new Vector2(69f, 160f), SpriteEffects.None, 1, flashRed, 0, 1, new Vector2(1, 1280), false);
            if (RightCoolDown && RightChargeTime > 0 && RightLaser.health > 0)
                GameManager._Sprites["SideLaserShoot"].DrawStretched(gameTime, RightLaser.Location + new Vector2(69f, 160f), SpriteEffects.None, 1, flashRed, 0, 1, new Vector2(1, 1280), false);
            // BossHitBox.Draw draws nothing, so the turrets appear only through these calls,
            // layered over the beams.
            MiddleLaser.SecretDraw(gameTime);
            LeftLaser.SecretDraw(gameTime);
            RightLaser.SecretDraw(gameTime);
        }
    }

}
