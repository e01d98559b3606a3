/*
 * Tracks one controller-driven player: its avatar entity, lives, invincibility grace, score,
 * weapons and HUD entities, all advanced once per frame through Update. GiveAvatar must run before
 * Update, since the steering, animation and death code read Avatar without a null check. The two
 * entries of SelectedBreaths are OR-ed into the key that picks the special weapon from Weapons, so
 * every method that fires, resets or unequips a weapon depends on that combined key being present.
 * A hit goes from Respawn to the Dead state; Update then plays the fall and either respawns the
 * avatar with fresh grace or marks the player out, where UpdateDead and StealLives let it borrow a
 * teammate's life.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;


namespace DvS
{
    public class Player
    {
        public bool ShowUI = false;

        public Input input;

        /// <summary>
        /// Set once the last life is lost at the end of the death fall; StealLives clears it again.
        /// </summary>
        public bool isDead;

        /// <summary>
        /// Built in the constructor from the player index; Update and UpdateDead both call its
        /// Update before reading any buttons.
        /// </summary>
        public Controller controller;

        /// <summary>
        /// Binds the entity as this player's avatar and copies ID onto it; the HUD sprite is
        /// recoloured for the four dragon sprite names, and any other sprite name leaves m_UI's
        /// current sprite, hubBlue by default, in place.
        /// </summary>
        public void GiveAvatar(Entity avatar)//Just Gives the Player an avatar in the world
        {
            Avatar = avatar;
            avatar.AnimationFlyWeight.FrameSpeed = 0.045f;
            // Worked example: a SpriteMiddle.Y of 40 gives an adjust of (-1, -25).
            avatar.PartSpawnAdjust = new Vector2(-1, 15-avatar.AnimationFlyWeight.SpriteMiddle.Y);
            avatar.AnimationFlyWeight.gotoAnim("Fly");
            avatar.ID = ID;

            if (Avatar.AnimationFlyWeight.SpriteName == "Dragon")//Change the ui to match the Dragon
            {
                m_UI.AnimationFlyWeight.SpriteName = "hubBlue";

            }
            else if (Avatar.AnimationFlyWeight.SpriteName == "Dragon2")
            {
                m_UI.AnimationFlyWeight.SpriteName = "hubYellow";
            }
            else if (Avatar.AnimationFlyWeight.SpriteName == "Dragon3")
            {
                m_UI.AnimationFlyWeight.SpriteName = "hubRed";
            }
            else if (Avatar.AnimationFlyWeight.SpriteName == "Dragon4")
            {
                m_UI.AnimationFlyWeight.SpriteName = "hubGreen";
            }

        }

        //Player stats
        #region stats
        public int FireTorrentKillCount;//Checks the amnt of kills in the Fire Torrent so it can self trigger a respawn at the 15 mark

        /// <summary>
        /// Respawn takes one per hit, IncreaseScore adds one at each exact multiple of 100 points,
        /// and StealLives moves lives between players.
        /// </summary>
        public int lives = 1;

        public State state;
        /// <summary>
        /// Copied from state before steering runs each controlled frame, so the animation switch
        /// can pick the return glide for the state just left.
        /// </summary>
        public State previousState;

        /// <summary>
        /// Milliseconds spent in the death fall; the fall ends at 500 and this is reset to 0.
        /// </summary>
        public float deadTimer = 0.0f;

        /// <summary>
        /// Milliseconds of invincibility left; Respawn sets 5000, a finished death sets 5500, and
        /// Update holds it at 5000 while the player is neither hit nor invincible.
        /// </summary>
        public double GracePeriod = 0.0f;
        public bool IsInvincible = false;
        public bool WasHit;

        public bool IsBursting = false;

        public int Score;
        public int BreathCombo = 0;



        public bool Controllable = true;
        /// <summary>
        /// Counts down in milliseconds after a respawn while the avatar rises 400 units per second,
        /// so a full 500 ms lifts it about 200 units before control returns.
        /// </summary>
        public float respawnTimer = 500;//How slow the player falls back to allow enmemies to get free lives from them
        /// <summary>
        /// Radians per millisecond; the death fall sets it to plus or minus π/500, which over the
        /// 500 ms fall turns the avatar half a turn (π).
        /// </summary>
        public float deathRot = 0.1f;//The rotation of the dragon falling
        public Entity m_UI = new Entity(new Vector2(200, 888), "hubBlue", 4000);//UI Objects
        public Entity m_UIColourButton = new Entity(new Vector2(900, 888), "BButton", 4000);
        public Entity m_UIWeaponSelected = new Entity(new Vector2(200, 580), "pu_Fire", 4000);
        public Entity m_UIWeaponSelected2 = new Entity(new Vector2(250, 580), "pu_Fire", 4000);

        public double UICountDown = 2.0f;

        /// <summary>
        /// Scales only the stick acceleration in Update; BecomeFireTorrent raises it and
        /// UnBecomeFireTorrent sets it back to 1.
        /// </summary>
        public float AdjustPlayerSpeed = 1.0f;//Used by weapons to adjust Player speed temp

        public PlayerIndex playerIndex;
        public bool IsAFireTorrent;//Checks if this player is FireTorrent
        public int WeaponLevel = 1;//Can get to level 3
        public int BlackHoleCount;//Used to analyse the power given by the Black hole, In multiplayer terms the less lives you have when you get sucked in the harder it is to get out.
        public double RumbleLenght = 0.2f;
        #endregion
        public List<BreathType> SelectedBreathsStats;

        public Entity Avatar;//This players Avatar in game

        /// <summary>
        /// WasHit and IsInvincible together stop a second hit from costing another life before the
        /// grace period ends.
        /// </summary>
        public void Respawn()
        {
            // Any hit while either flag is set is ignored; otherwise the player loses a life, the
            // current special weapon's cooldown is reset and control is removed, so Update's dead
            // branch plays the fall.
            if (IsInvincible == false && WasHit == false)
            {
                GameManager._audio.PlaySound("Dead_Dragon", 1.0f);
                IsInvincible = true;
                WasHit = true;
                GracePeriod = 5000;
                lives--;
                BreathType breath = SelectedBreaths[0] | SelectedBreaths[1];
                Weapons[breath].ResetCoolDown();

                state = State.Dead;

                Controllable = false;
            }
        }
        /// <summary>
        /// Returns true when no player in GameManager.Players has a life left, including when the
        /// list is empty; it reads only the shared list, not this player's fields.
        /// </summary>
        public bool CheckIfEveryonesDead()//Used to know if we should stop the update function
        {
            bool allDead = true;
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i].lives > 0)
                    allDead = false;
            }
            return allDead;
        }
        /// <summary>
        /// Only a player with no lives can take one, and only from a player holding more than one.
        /// Because this.lives becomes 1 on the first match, later players in the loop fail the
        /// check, so one call takes at most one life. Both isDead flags are cleared through lists
        /// indexed by ID, so ID must match this player's position in those lists.
        /// </summary>
        public void StealLives()//Allows a dead player to steal lives from living players.
        {
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i].lives > 1 && this.lives <= 0)
                {
                    this.ShowUI = true;
                    this.lives = 0;
                    this.lives++;
                    GameManager.Players[i].lives--;
                    GameManager.Players[i].ShowUI = true;
                    GameManager.Players[ID].isDead = false;
                    EntityManager.PlayerAvatars[ID].isDead = false;
                }
            }
        }
        public void UpdateDead(GameTime gameTime)
        {
            // A player who is out reads its own controller; holding X takes a teammate's life.
            controller.Update(gameTime);
            // ButtonDown means StealLives is retried every unpaused frame X is held; once a steal
            // succeeds this.lives is 1, so later frames change nothing.
            if (GameManager.Paused == false && controller.ButtonDown(Buttons.X))
            {
                StealLives();
            }
        }
        public void Update(GameTime gameTime)//Everythign else
        {
            // While the player is neither hit nor invincible the grace timer is kept full at 5000
            // ms.
            if (WasHit == false && IsInvincible == false)
            {
                GracePeriod = 5000;
            }
            if (GameManager.Paused == false)
            {
                // Each player counts down only its own grace, once per frame.
                if (IsInvincible == true && IsAFireTorrent == false && Active == true)
                {
                    GracePeriod -= gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (GracePeriod <= 0)
                    {
                        IsInvincible = false;
                        WasHit = false;
                    }
                    if (Avatar != null)
                    {
                        // Fade repeats a one-second ramp as grace drains: 4250 ms left gives 250 /
                        // 1000 = 0.25, and 4001 gives 0.001, so Fade drops from near 1 to near 0
                        // once per second.
                        Avatar.Fade = ((float)GracePeriod % 1000.0f) / 1000.0f;
                    }
                }
                else if (Avatar != null)
                {
                    // Outside grace, or while a fire torrent, the avatar is drawn at full Fade.
                    Avatar.Fade = 1.0f;
                }
            }
            if (GameManager.Paused == false)
            {
                // Every weapon in the dictionary updates each unpaused frame, not only the
                // equipped one, along with the base breath.
                foreach (Weapon b in Weapons.Values)
                {
                    b.Update(gameTime);
                }
                BaseBreath.Update(gameTime);
            }

            

            // Controller state is refreshed before any stick or button read below, so every input
            // seen this frame comes from this poll.
            controller.Update(gameTime);

            // Saved before steering can change state, so the animation switch compares this
            // frame's state with the last one.
            previousState = state;

            if (Active == true && Controllable == true)
            {
                if (GameManager.Paused == false)
                {
                    // Below the dead zone the stick counts as released and the avatar coasts to a
                    // stop.
                    if (controller.getThumbStickForce(ThumbStick.Left) > Controller.deadZone)
                    {
                        Avatar.Direction = controller.getThumbStickDirection(ThumbStick.Left);

                        // The stick angle picks the state: roughly ±π in a 90 degree wedge is Left,
                        // −π/2 is Forward, π/2 is Backward, everything else is Right.
                        if ((Avatar.Direction <= (float)(Math.PI/4*5) && Avatar.Direction >= (float)(Math.PI/4*3)) || Avatar.Direction < -(float)(Math.PI/4*3))
                        {
                            state = State.Left;
                        }
                        else if (Avatar.Direction >= -(float)(Math.PI/4*3) && Avatar.Direction <= -(float)Math.PI / 4)
                        {
                            state = State.Forward;
                        }
                        else if (Avatar.Direction >= (float)(Math.PI/4) && Avatar.Direction <= (float)(Math.PI/4*3))
                        {
                            state = State.Backward;
                        }
                        else
                        {
                            state = State.Right;
                        }

                        // Speed climbs 30 units per second, scaled by AdjustPlayerSpeed, until it
                        // reaches 7 times the stick force; a force of 0.5 caps it at 3.5, and the
                        // last step can pass the cap by one frame's increment.
                        if (Avatar.Speed < 7f * (controller.getThumbStickForce(ThumbStick.Left)))
                        { Avatar.Speed += (30) * (float)(gameTime.ElapsedGameTime.TotalSeconds * AdjustPlayerSpeed); }

                    }
                    else
                    {
                        if (Avatar.Speed > 0)
                        {
                            // Slows at 24 units per second; a step that goes below zero is set to
                            // 0 on the next frame by the branch below.
                            Avatar.Speed -= (24) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                            state = State.Neutral;
                        }
                        else
                        {
                            Avatar.Speed = 0;
                            state = State.Neutral;
                        }
                    }

                    // B drives the equipped special weapon and A the base breath. Press and down
                    // are separate checks, so the first frame of a press sends both KeyPress and
                    // KeyDown; release is only reported once the button is up.
                    if (GameManager.DisableControls == false)
                    {
                        if (controller.ButtonPress(Buttons.B))
                        {
                            BreathType breath = SelectedBreaths[0] | SelectedBreaths[1];
                            Weapons[breath].KeyPress();
                        }
                        if (controller.ButtonDown(Buttons.B))
                        {
                            BreathType breath = SelectedBreaths[0] | SelectedBreaths[1];
                            Weapons[breath].KeyDown();
                        }
                        else if (controller.ButtonReleased(Buttons.B))
                        {
                            BreathType breath = SelectedBreaths[0] | SelectedBreaths[1];
                            Weapons[breath].KeyReleased();
                        }

                        if (controller.ButtonPress(Buttons.A))
                        {
                            BaseBreath.KeyPress();
                        }
                        if (controller.ButtonDown(Buttons.A))
                        {
                            BaseBreath.KeyDown();
                        }
                        else if (controller.ButtonReleased(Buttons.A))
                        {
                            BaseBreath.KeyReleased();
                        }
                        // X only has an effect here when isDead is set.
                        if (controller.ButtonDown(Buttons.X))
                        {
                            if (isDead == true)
                            {
                                StealLives();
                            }
                        }
                    }


                }//Pause check
                // Start is checked outside the pause test so it can also unpause; it works only
                // for a controllable, active player during play.
                if (controller.ButtonPress(Buttons.Start) && this.Active == true && GameManager.State == GameState.InPlay )
                {
                   
                        GameManager.PauseToggle();
                }

                if (GameManager.Paused == false)
                {
                    // Picks the avatar's animation from the new state and the one it replaced,
                    // with return glides when leaving a left or right bank.
                    switch (state)
                    {
                        case State.Neutral:
                            Avatar.AnimationFlyWeight.FrameSpeed = (0.06f);
                            if (previousState == State.Left)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideLeftReturn");

                            }
                            else if (previousState == State.Right)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideRightReturn");
                            }
                            else if (previousState == State.Backward)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("Fly");

                            }
                            break;

                        case State.Left:
                            Avatar.AnimationFlyWeight.FrameSpeed = (0.06f);
                            if (previousState == State.Right)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideRightReturn");
                                // If the return glide is not the current animation after the
                                // request, state is put back to Right, so the next frame again
                                // sees a Right-to-Left change and keeps asking for the return.
                                if (Avatar.AnimationFlyWeight.CurrentAnimation != "GlideRightReturn")
                                {
                                    state = State.Right;
                                }
                            }
                            else if (Avatar.AnimationFlyWeight.CurrentAnimation != "GlideLeftLoop")
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideLeft");

                            }
                            break;
                        case State.Right:
                            Avatar.AnimationFlyWeight.FrameSpeed = (0.06f);
                            if (previousState == State.Left)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideLeftReturn");
                                if (Avatar.AnimationFlyWeight.CurrentAnimation != "GlideLeftReturn")
                                {
                                    state = State.Left;
                                }
                            }
                            else if (Avatar.AnimationFlyWeight.CurrentAnimation != "GlideRightLoop")
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideRight");

                            }
                            break;
                        case State.Forward:
                            // Forward uses a 0.03 frame speed where the other steering states use
                            // 0.06.
                            Avatar.AnimationFlyWeight.FrameSpeed = (0.03f);
                            if (previousState == State.Left)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideLeftReturn");
                            }
                            else if (previousState == State.Right)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideRightReturn");
                            }
                            else
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("Fly");

                            }
                            break;
                        case State.Backward:
                            Avatar.AnimationFlyWeight.FrameSpeed = (0.06f);
                            if (previousState == State.Left)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideLeftReturn");
                            }
                            else if (previousState == State.Right)
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideRightReturn");
                            }
                            else
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("DropBack");

                            }
                            break;
                    }
                }
            }
            // Control is off in two phases: the Dead state plays the fall, and any other state is
            // the rise back after a respawn.
            if (Controllable == false) //if dead
            {
                if (state == State.Dead)
                {
                    if (GameManager.Paused == false)
                    {
                        // Read from the sign of deathRot, which the first dead frame sets below;
                        // every later frame of the fall sees that spin.
                        bool dirLeftOrRight = deathRot < 0;

                        // Runs once per death, on the first frame while deadTimer is still 0: it
                        // picks the fall side and spin from the heading and then resets the
                        // heading.
                        if (deadTimer <= 0)
                        {
                            Avatar.DirectionAlign = true;
                            Avatar.AnimationFlyWeight.FrameSpeed = (0.03f);

                            // Headings between π/2 and 3π/2 (−π/2 going the other way) fall left and
                            // spin one way; others fall right and spin the other.
                            if ((Avatar.Direction <= (float)(((Math.PI) / 4) * 6) && Avatar.Direction >= (float)((Math.PI / 2))) || Avatar.Direction < -(float)(Math.PI / 2))
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideLeft");
                                deathRot = -((float)Math.PI / 500);
                            }
                            else
                            {
                                Avatar.AnimationFlyWeight.gotoAnim("GlideRight");
                                deathRot = ((float)Math.PI / 500);
                                dirLeftOrRight = false;

                            }
                            // After the side is picked the heading starts at 3π/2, and the spin
                            // adds to it every frame of the fall.
                            Avatar.Direction = (float)(((Math.PI / 2)) * 3);
                        }
                        // Shrinks linearly with time: at 250 ms scale is 500/750, about 0.67, and
                        // at 500 ms, when the fall ends, about 0.33.
                        Avatar.scale = (750 - deadTimer) / 750;
                        // Drifts by SpriteMiddle times elapsed ms over 750; with SpriteMiddle (32,
                        // 32) a 16 ms frame moves about (0.68, 0.68), two thirds of SpriteMiddle
                        // over the whole fall.
                        Avatar.Location += (Avatar.AnimationFlyWeight.SpriteMiddle * ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 750.0f));
                        deadTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        Avatar.Direction += deathRot * (float)gameTime.ElapsedGameTime.TotalMilliseconds;


                        // The fall ends at 500 ms: a death cloud is spawned beside the avatar, the
                        // fall state is cleared, and the player either respawns with grace or is
                        // marked out.
                        if (deadTimer >= 500)
                        {

                            // Left falls place the cloud at half SpriteMiddle.X, right falls at
                            // twice SpriteMiddle.X, both one SpriteMiddle.Y down.
                            Vector2 particlePos = Avatar.Location;
                            // dirLeftOrRight follows the spin chosen on the first dead frame.
                            if (dirLeftOrRight == true)
                            {
                                particlePos.X += Avatar.AnimationFlyWeight.SpriteMiddle.X / 2;
                                particlePos.Y += Avatar.AnimationFlyWeight.SpriteMiddle.Y;
                                GameManager.DeathCloud_ParticleSystem.AddParticles(particlePos);
                            }
                            else
                            {
                                particlePos.X += Avatar.AnimationFlyWeight.SpriteMiddle.X * 2;
                                particlePos.Y += Avatar.AnimationFlyWeight.SpriteMiddle.Y;

                                GameManager.DeathCloud_ParticleSystem.AddParticles(particlePos);
                            }

                            Avatar.DirectionAlign = false;

                            // state leaves Dead while Controllable stays false, which hands the
                            // next frames to the rise branch below.
                            state = State.Neutral;
                            deadTimer = 0.0f;
                            respawnTimer = 500;
                            Avatar.scale = 1.0f;
                            // With a life left the avatar is put back at (600, 720) with 5500 ms
                            // of grace, weapon level 1, speed 0 and its special weapon unequipped;
                            // with none, every weapon is unequipped and both dead flags are set.
                            if (lives >= 1)
                            {
                                GracePeriod = 5500;
                                IsInvincible = true;
                                Avatar.Location.X = 600;
                                Avatar.Location.Y = 720;
                                WeaponLevel = 1;
                                BreathType breath = SelectedBreaths[0] | SelectedBreaths[1];
                                Weapons[breath].UnEquip();
                                Avatar.AnimationFlyWeight.gotoAnim("Fly");


                                Avatar.Speed = 0;
                            }
                            else
                            {
                                for (int i = 0;i < Weapons.Count;i++)
                                {
                                    Weapons.ElementAt(i).Value.UnEquip();
                                }
                                this.lives = 0;
                                isDead = true;
                                Avatar.isDead = true;
                            }
                        }
                    }
                }
                else if (GameManager.Paused == false)
                {
                    // Lifts the avatar at 400 units per second until respawnTimer runs out, then
                    // hands control back.
                    if (respawnTimer > 0)
                    {
                        Avatar.AnimationFlyWeight.FrameSpeed = (0.03f);
                        Avatar.Location.Y -= 400.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                        respawnTimer -= gameTime.ElapsedGameTime.Milliseconds;
                        if (respawnTimer <= 0)
                        {
                            Controllable = true;
                        }
                    }
                }
            }

            // Keyboard keys are read in every player's Update, outside the control and pause
            // checks; E and P also require the play state, and P an active player.
            if (_Keyboard.KeyPress(Keys.T) == true)
            {
                GameManager.ShowUI = true;
                ShowUI = true;
            }
            if (_Keyboard.KeyPress(Keys.E) && GameManager.State == GameState.InPlay)
            {
                EditorManager.BackToTheEditor();
            }
            if (_Keyboard.KeyPress(Keys.R) == true)
            {
                GameManager.UnShowHighScores();
            }
            if (_Keyboard.KeyPress(Keys.Y) == true)
            {
                GameManager.ShowUI = true;
                for (int i = 0; i != GameManager.Players.Count; i++)
                {
                    GameManager.Players[i].ShowUI = true;
                }
            }
            if (_Keyboard.KeyPress(Keys.P) == true && this.Active == true && GameManager.State == GameState.InPlay )
            {
                GameManager.PauseToggle();
            }

            if (GameManager.Paused == false)
            {
                // Accumulates unpaused seconds; nothing in this class resets it.
                BreathCoolDown += (gameTime.ElapsedGameTime.TotalSeconds);
            }
        }

        /// <summary>
        /// Marks this player invincible as a fire torrent and multiplies AdjustPlayerSpeed by 6, so
        /// 1 becomes 6, then spawns the torrent projectile at Owner's avatar position, heading and
        /// speed, tagged with this player's ID. The grace countdown skips fire torrents, so
        /// invincibility lasts until UnBecomeFireTorrent.
        /// </summary>
        public void BecomeFireTorrent(Player Owner)
        {
            FireTorrentKillCount = 0;

            IsInvincible = true;
            IsAFireTorrent = true;
            AdjustPlayerSpeed += (AdjustPlayerSpeed * 5);
            Projectile_FireTorrent FireTorrent = new Projectile_FireTorrent(Owner, Owner.Avatar.Location, Owner.Avatar.Direction, Owner.Avatar.Speed, this.ID);
            EntityManager.AddProjectileEntity(FireTorrent);
        }
        /// <summary>
        /// Clears invincibility outright and sets the speed factor back to 1, whatever it was
        /// before BecomeFireTorrent.
        /// </summary>
        public void UnBecomeFireTorrent()
        {
            FireTorrentKillCount = 0;

            IsInvincible = false;
            IsAFireTorrent = false;
            AdjustPlayerSpeed = 1;
        }

        /// <summary>
        /// Each scoring call lowers the equipped special weapon's Cooldown by one while it is
        /// non-zero. An extra life is granted only when the new score lands exactly on a multiple
        /// of 100: 90 + 10 gives one, 95 + 10 does not.
        /// </summary>
        public void IncreaseScore(int amnt)
        {
            Score += amnt;

            BreathType breath = SelectedBreaths[0] | SelectedBreaths[1];
            if (Weapons[breath].Cooldown != 0)
            {
                Weapons[breath].Cooldown--;
            }
            if (Score % 100 == 0)
            {
                lives++;
            }

        }
        public int wep = 1;

        public Dictionary <BreathType,Weapon> Weapons;
        public List<Weapon> fWeapon;

        /// <summary>
        /// Gates the grace countdown, steering and both pause keys in Update.
        /// </summary>
        public bool Active;
        /// <summary>
        /// Set only by EquipNewWeapon, from the newly selected special weapon.
        /// </summary>
        public double MaxCoolDownTime;
        public Weapon BaseBreath;

        /// <summary>
        /// Also used as an index into GameManager.Players and EntityManager.PlayerAvatars by
        /// StealLives.
        /// </summary>
        public int ID;
        public List<BreathType> SelectedBreaths;
        public double selectBreathDelay;

        public string weapon = "";
        public string SelectedDragon = "";
        public string _name = "";


        /// <summary>
        /// PlayerIndex One maps to ID 0 and Two to 1; any other index leaves ID at 0.
        /// </summary>
        public Player(PlayerIndex player)
        {
            playerIndex = player;
            controller = new Controller(player);
            if (player == PlayerIndex.One)
            {
                ID = 0;
            }
            if (player == PlayerIndex.Two)
            {
                ID = 1;
            }
            SelectedBreathsStats = new List<BreathType>();
            SelectedBreaths = new List<BreathType>();
            // Two Fire entries make the starting combined key Fire, which selects Weapon_Charge.
            SelectedBreaths.Insert(0, BreathType.Fire);
            SelectedBreaths.Insert(0, BreathType.Fire);
            selectBreathDelay = 0;

            // Keys are combined breath flags; any pair EquipNewWeapon can produce must be a key
            // here, or the lookups throw KeyNotFoundException.
            Weapons = new Dictionary<BreathType,Weapon>();
            Weapons.Add(BreathType.Acid, new Weapon_AcidWallGen2(this));
            Weapons.Add(BreathType.HowToTrainYourDragon, new Weapon_GravityShot2ndGen(this));
            Weapons.Add(BreathType.SplitBounce, new Weapon_SplitBounce2ndGen(this));
            Weapons.Add(BreathType.FireTorrent, new Weapon_Turret(this));
            Weapons.Add(BreathType.Fire, new Weapon_Charge(this));
            Weapons.Add(BreathType.Lightning, new Weapon_Tandem2ndGen(this));

            // Order matters: EquipNewWeapon maps Fire, Acid and Lightning to indices 0, 1 and 2.
            fWeapon = new List<Weapon>();
            fWeapon.Add(new Weapon_Flamethrower2ndGen(this));
            fWeapon.Add(new Weapon_Bounce2ndGen(this));
            fWeapon.Add(new Weapon_Balllightning2ndGen(this));
            BaseBreath = fWeapon[0];
        }

        public double BreathCoolDown;
        /// <summary>
        /// breath is a bit position, so 2 becomes flag 4. The new flag goes to the front and index
        /// 2 is dropped, so SelectedBreaths holds the last two picks: [Fire, Fire] followed by an
        /// Acid pick gives [Acid, Fire], keyed Acid | Fire.
        /// </summary>
        public void EquipNewWeapon(int breath)
        {
            BreathType breathEq = SelectedBreaths[0] | SelectedBreaths[1];
            BreathType previousBreath = SelectedBreaths[0] | SelectedBreaths[1];
            Weapons[breathEq].UnEquip();
            // SelectedBreathsStats gains one entry per call and is never trimmed here.
            SelectedBreathsStats.Add((BreathType)(int)Math.Pow(2.0, breath));
            SelectedBreaths.Insert(0, (BreathType)(int)Math.Pow(2.0, breath));
            SelectedBreaths.RemoveAt(2);

            breathEq = SelectedBreaths[0] | SelectedBreaths[1];
            Weapons[breathEq].isActive = true;
            // The cooldown is reset only when the key now selects a different weapon object, so a
            // pick that keeps the same weapon keeps its running cooldown.
            MaxCoolDownTime = Weapons[breathEq].GetMaxCoolDown();
            if (Weapons[breathEq] != Weapons[previousBreath])
            {
                Weapons[breathEq].ResetCoolDown();
            }
            // The base breath follows the newest pick; picks other than Fire, Acid and Lightning
            // leave it unchanged.
            if (SelectedBreaths[0] == BreathType.Fire)
            {
                BaseBreath = fWeapon[0];
            }
            else if (SelectedBreaths[0] == BreathType.Acid)
            {
                BaseBreath = fWeapon[1];
            }
            else if (SelectedBreaths[0] == BreathType.Lightning)
            {
                BaseBreath = fWeapon[2];
            }
        }

        public void ResetWeaponRumbleCoolDown()
        {
            BreathType breath = SelectedBreaths[0] | SelectedBreaths[1];
            Weapons[breath].ResetWeaponRumbleCooldown();
        }

        /// <summary>
        /// WeaponLevel stops at 3; ShowUI is set only when the level actually rises.
        /// </summary>
        public void LevelUp()
        {
            if (WeaponLevel != 3)
            {
                WeaponLevel++;
                ShowUI = true;
            }
        }
    }
}
