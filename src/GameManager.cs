/*
 * Keeps the game's global state in static fields and drives it: InitGame creates two players and a
 * three-level run, LoadContent fills the sound, sprite, font and menu dictionaries, and Update and
 * the Draw passes run each frame. Menus call back into the methods here when a button is pressed
 * or an expand, collapse or fade ends, and those methods switch State, enable or deactivate menus
 * and start levels. State picks which managers Update runs and what DrawBackground draws. During a
 * run count and lnCount index Levels and LevelNames in step until the third level ends. Update and
 * the callbacks need both InitGame and LoadContent to have run.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using EasyStorage;
using System.IO.IsolatedStorage;

namespace DvS
{
    // members and game states
    static public class GameManager
    {
        /// <summary>
        /// Exit calls this game instance to close the program, so it must be set before the Exit
        /// button can be used.
        /// </summary>
        public static Game1 reference;

        static public GameState GameState;
        /// <summary>
        /// InitGame fills this with one Player for PlayerIndex One and one for Two; an entry stays
        /// in the list whether or not that player has joined, which is tracked by its Active flag.
        /// </summary>
        static public List<Player> Players;

        /// <summary>
        /// The three SpriteFonts in LoadContent load straight through this, so it has to be
        /// assigned before LoadContent runs.
        /// </summary>
        static public ContentManager _Content;
        static public SpriteBatch _SpriteBatch;
        static public GraphicsDeviceManager _Graphics;

        public static bool mainHS = true;

        /// <summary>
        /// LoadContent adds every sprite by key first and then loads them all in one loop;
        /// DrawRectangle and the other callers find sprites by these keys, and a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, Sprite> _Sprites;
        public static Dictionary<string, SpriteFont> _SpriteFonts;

        public static Dictionary<string, MenuTheme> _Themes;
        /// <summary>
        /// The callbacks below reach each other's menus through these keys, and Update and DrawRest
        /// visit every menu in the dictionary each frame, active or not.
        /// </summary>
        public static Dictionary<string, Menu> _Menus;

        public static Dictionary<string, Song> _Songs;

        public static Dictionary<string, VideoManager> _Videos;

        public static Dictionary<string, Actor> _Actors;

        /// <summary>
        /// Raised while the score table is up. The ShowHighScores methods add entries only while it
        /// is false, and it or ShowCreditsText must be set for Update to run
        /// HighScoresCountDownShow down.
        /// </summary>
        public static bool ShowHighScoresText = false;

        public static bool ShowCreditsText = false;

        /// <summary>
        /// Shared delay in seconds for the credits and score panels. Update subtracts elapsed time
        /// only while it is above 0 and a text flag is set, and movable needs it at or below 0.
        /// Callbacks store .9, .1, 0 or -.1; a negative value counts as already elapsed, so Update
        /// leaves it there.
        /// </summary>
        public static double HighScoresCountDownShow = 0.9;

        public static bool HSbtnShown = false;

        /// <summary>
        /// Raised by HighScoreExpanded and cleared by ReturnHighScore; it is the other half of the
        /// movable test in Update.
        /// </summary>
        public static bool ShowHSbtn = false;

        public static double HighScoresBtnCoundDownShow = 0.9;

        /// <summary>
        /// Recomputed every Update from ShowHSbtn and HighScoresCountDownShow. The score panel's
        /// swap methods put their images at on-screen positions only when it is true, and otherwise
        /// keep them at negative x, left of the visible area.
        /// </summary>
        public static bool movable = false;
        /// <summary>
        /// Gates the Continue menu's swap methods; it starts true and is not changed in this class.
        /// </summary>
        public static bool cMovable = true;

        public static bool ShowCbtn = false;

        /// <summary>
        /// Raised by Update when a level's song time reaches its window; while set, Update runs
        /// DisableControlTimer down and clears the flag after 5 seconds.
        /// </summary>
        public static bool DisableControls = false;

        public static bool BossBeginPlayed = false;

        /// <summary>
        /// Seconds left before SongIsRead turns true again. PlayPartOfASongNow stores the delay,
        /// raises SongCoolDownBool and clears SongIsRead; Update counts this down while
        /// SongCoolDownBool is set.
        /// </summary>
        public static double SongCooldownCheck = 2;

        public static bool SongCoolDownBool = false;

        public static bool SongIsRead = true;

        /// <summary>
        /// Seconds of unpaused play in the current level: Update adds to it in the InPlay branch
        /// only when not Paused, and EndLevel and Next reset it to 0. The per-level windows in
        /// Update compare against it, for example 180 to 181 for Dragonia.
        /// </summary>
        public static double TotalTimeSongHasBeenPlaying = 0;

        public static double DisableControlTimer = 5;

        /// <summary>
        /// Flipped only by PauseToggle, which toggles the PauseMenu with it. While true, Update
        /// skips LevelManager and EntityManager but still updates the players.
        /// </summary>
        public static bool Paused = false;

        /// <summary>
        /// Seconds that must pass before PauseToggle acts again. Update counts it down and
        /// PauseToggle sets it to 1 after each toggle, so a held Start flips the pause at most once
        /// a second. Continue stores 4 for a longer lockout, and Update stores -1 to force a toggle
        /// when a controller drops.
        /// </summary>
        public static double PausedTimer = 1;

        public static bool SaveHighScore = false;

        public static bool LoadHighScore = true;

        public static bool IsDead = false;

        /// <summary>
        /// True while the title music is the current song. Update's InMenu branch starts
        /// TitleScreen whenever it is false; StartGamePlay and Next clear it, so the next menu
        /// visit starts the theme again.
        /// </summary>
        public static bool SongIsPlayingTheme = true;

        public static bool ShowUI = false;

        /// <summary>
        /// Index into Levels of the level in play. InitGame sets 1, but StartGamePlay puts it back
        /// to 0, and Next increments it before starting each following level.
        /// </summary>
        public static int count = 0;

        /// <summary>
        /// Index into LevelNames. During a run it equals count, because Next increments it right
        /// after starting the level; in the score panel the Next and Prev buttons reuse it to pick
        /// which level's scores are added.
        /// </summary>
        public static int lnCount = 0;

        //Game State Tracker
        public static int NumberOfPlayers;
        public static int TotalLives;
        public static List<Awards> Awards;
        public static string ActiveMenu;
        /// <summary>
        /// Chooses the branch Update runs and what DrawBackground draws; the menu callbacks set it
        /// to InMenu, InPlay or InEditor as they change screens.
        /// </summary>
        public static GameState State;
        public static int CurrentLevel;

        public static GamePadState curGamePadState;

        public static Video video;
        public static VideoPlayer player;
        public static Texture2D videoTexture;

        public static AudioManager _audio;

        /// <summary>
        /// Created in LoadContent, not InitGame, so the score methods need LoadContent to have run.
        /// Each ShowHighScores call appends the active players' current scores and then sorts the
        /// whole list by HighScores' own comparison.
        /// </summary>
        public static List<HighScores> _ListOfHighScores;

        /// <summary>
        /// LoadLevelEnd sets this to LevelNames[lnCount] and LoadScores to Dragonia.
        /// </summary>
        public static string CurrentLevelName;

        #region Effects
        public static Fireball_Explosion_ParticleSystem Fireball_Explosion_ParticleSystem;
        public static Fireball_Smoke_ParticleSystem Fireball_Smoke_ParticleSystem;
        public static Flamethrower_ParticleSystem Flamethrower_ParticleSystem;
        public static AcidShield_ParticleSystem AcidShield_ParticleSystem;
        public static DiskShot_ParticleSystem DiskShot_ParticleSystem;
        public static FireExplosion_ParticleSystem FireExplosion_ParticleSystem;
        public static SmokeExplosion_ParticleSystem SmokeExplosion_ParticleSystem;
        public static ChargeFireOnce_ParticleSystem ChargeFireOnce_ParticleSystem;
        public static Meteor_ParticleSystem Meteor_ParticleSystem;
        public static MeteorSmoke_ParticleSystem MeteorSmoke_ParticleSystem;
        public static Tandem_ParticleSystem Tandem_ParticleSystem;
        public static EnemyExplosion_ParticleSystem EnemyExplosion_ParticleSystem;
        public static EnemySmoke_ParticleSystem EnemySmoke_ParticleSystem;
        public static AcidSplash_ParticleSystem AcidSplash_ParticleSystem;
        public static DeathCloud_ParticleSystem DeathCloud_ParticleSystem;
        public static EnemyPlasma_ParticleSystem EnemyPlasma_ParticleSystem;
        public static LightningBall_ParticleSystem LightningBall_ParticleSystem;
        #endregion

        #region Background

        public static string[] Backgrounds;
        public static int BackgroundOldest = 0;
        public static int BackgroundNewest = 0;

        #endregion  
 
        /// <summary>
        /// Level numbers into LevelManager.Levels, played in the order 2, 4, 3. Entry i pairs with
        /// LevelNames[i], since count and lnCount advance together.
        /// </summary>
        public static List<int> Levels;

        /// <summary>
        /// Names matching Levels by index. Update compares them as strings to choose each level's
        /// song window, so a name changed here without the same change in Update loses that level's
        /// window.
        /// </summary>
        public static List<string> LevelNames;

        static public string name;

        static List<PlayerIndex> indexes;

        /// <summary>
        /// Builds the per-game state. Managers are initialised first, then the collections, so
        /// Players and the level lists exist before anything reads them. Exactly two players are
        /// added here; whether each plays is decided later by Active. The two level lists are built
        /// in parallel: index 0 is level 2 named Dragonia, 1 is level 4 named Dragon Space Opera, 2
        /// is level 3 named Mothership.
        /// </summary>
        static public void InitGame()
        {
         
            //initialize managers
            LevelManager.Init();
            EntityManager.Init();
            AI.Init();

            //initialize collections
            Players = new List<Player>();
            Awards = new List<Awards>();
            Levels = new List<int>();
            LevelNames = new List<string>();

            //starting values
            Camera.Initialize();
            ActiveMenu = "";
            State = GameState.InMenu;

            //player initializers
            indexes = new List<PlayerIndex>();
            Players.Add(new Player(PlayerIndex.One));
            Players.Add(new Player(PlayerIndex.Two));
            Levels.Add(2);
            Levels.Add(4);
            Levels.Add(3);
            // StartGamePlay resets count to 0 before the first level is started.
            count = 1;

            LevelNames.Add("Dragonia");
            LevelNames.Add("Dragon Space Opera");
            LevelNames.Add("Mothership");
            lnCount = 0;
        }

        /// <summary>
        /// Linear search of Players by controller index; returns null when no player has that
        /// index, which is the case for Three and Four because InitGame creates only One and Two.
        /// </summary>
        public static Player GetPlayerByIndex(PlayerIndex pi)
        {
            foreach (Player p in Players)
            {
                if (p.playerIndex == pi)
                    return p;
            }
            return null;
        }

        public static void CalculateNewHighScore()
        {

            for (int i = 0; i != 4; i++)
            {
                HighScores a = new HighScores();
                a.GamerTag = "SampleGamer";
                a.LevelName = "Dragonia";
                a.Score = 5 + i;
                _ListOfHighScores.Add(a);
            }
        }

        /// <summary>
        /// Adds one entry per active player, built from the controller's gamer name, the player's
        /// current score and the level name at lnCount, then sorts and marks the table shown. The
        /// guard means a second call while the table is up adds nothing, and the .9 store restarts
        /// the panel delay. With lnCount at 1, both players' entries are filed under Dragon Space
        /// Opera.
        /// </summary>
        public static void ShowMainHighScores()
        {
            if(!ShowHighScoresText)
            {
                HighScoresCountDownShow = .9;

                for (int i = 0; i != Players.Count; i++)
                {
                    if (Players[i].Active)
                    {
                        HighScores a = new HighScores();
                        a.GamerTag = Players[i].controller.GamerName();
                        a.Score = Players[i].Score;
                        // LevelNames[lnCount] throws when lnCount is outside 0 to 2; IncLevel and
                        // PrevLevel wrap it to stay in that range.
                        a.LevelName = LevelNames[lnCount];
                        _ListOfHighScores.Add(a);
                    }
                }
                _ListOfHighScores.Sort();
                ShowHighScoresText = true;
            } 
        }

        /// <summary>
        /// Same steps as ShowMainHighScores. EndLevel calls this one while lnCount still holds the
        /// level just finished, so the new entries are filed under that level's name.
        /// </summary>
        public static void ShowHighScores()
        {
            if(!ShowHighScoresText)
            {
                HighScoresCountDownShow = .9;

                for(int i = 0; i != Players.Count; i++)
                {
                    if(Players[i].Active)
                    {
                        HighScores a = new HighScores();
                        a.GamerTag = Players[i].controller.GamerName();
                        a.Score = Players[i].Score;
                        a.LevelName = LevelNames[lnCount];
                        _ListOfHighScores.Add(a);
                    }
                }
                _ListOfHighScores.Sort();
                ShowHighScoresText = true;
            }            
        }

        public static void UnShowHighScores()
        {
             _Menus["Credits"].Deactivate();
        }

        /// <summary>
        /// Starts a song cooldown of delay seconds: SongIsRead goes false now, and Update sets it
        /// true again once SongCooldownCheck has counted down to 0. EndLevel passes 1 right after
        /// starting the title music.
        /// </summary>
        public static void PlayPartOfASongNow(double delay)
        {
            SongCooldownCheck = delay;
            SongCoolDownBool = true;
            SongIsRead = false;
        }

        /// <summary>
        /// Fills every resource dictionary and builds the menus. The dictionaries are recreated
        /// first, sprites are registered and then loaded in one loop before any menu is built, and
        /// fonts come from _Content. Dictionary.Add throws ArgumentException on a repeated key, so
        /// each sprite, theme and menu name must be unique. A second call rebuilds everything and
        /// drops the old menus.
        /// </summary>
        static public void LoadContent(Game1 game)
        {
            #region Dictionary Initialize
            _Themes = new Dictionary<string, MenuTheme>();
            _Menus = new Dictionary<string, Menu>();
            _Sprites = new Dictionary<string, Sprite>();
            _SpriteFonts = new Dictionary<string, SpriteFont>();
            _Songs = new Dictionary<string, Song>();
            _Actors = new Dictionary<string, Actor>();
            _Videos = new Dictionary<string, VideoManager>();
            #endregion

            #region Audio
            // The score list is created here next to the audio manager, so ShowHighScores and
            // CalculateNewHighScore depend on LoadContent having run.
            _audio = new AudioManager(game);
            _ListOfHighScores = new List<HighScores>();
             
            // LoadSound takes a lookup key and a content path. Callers such as
            // PlaySound("Menu_Close") use the key, which need not match the file, as with fireball
            // and Fireball_3_Reverb-01.
            _audio.LoadSound("fireball", "Fireball_3_Reverb-01");
            _audio.LoadSound("fireball1", "Fireball_1_Reverb-01");
            _audio.LoadSound("fireball2", "Fireball_2_Reverb-01");
            _audio.LoadSound("EnemyHit", "Sounds\\Enemy_Hit");
            _audio.LoadSound("ChargeShot", "Sounds\\ChargeShot");
            _audio.LoadSound("fireballLoop", "Sounds\\Flame1_Loopable");
            _audio.LoadSound("acidStart", "Sounds\\AcidShield_Fade_In");
            _audio.LoadSound("acidLoop", "Sounds\\AcidShield_Loopable");
            _audio.LoadSound("acidShoot", "Sounds\\AcidShieldShot");

            //level music
            _audio.LoadSong("BossSong", "Sounds\\Boss");
            // Songs are played with PlaySong, as Update and EndLevel do for TitleScreen. Their
            // keys differ from LevelNames (DragonOpera against Dragon Space Opera), so a level
            // name cannot be used directly as a song key.
            _audio.LoadSong("Dragonia", "Sounds\\LVL_1");
            _audio.LoadSong("DragonOpera", "Sounds\\LEVEL_2_FINAL");
            _audio.LoadSong("Mothership", "Sounds\\LVL_3");
            _audio.LoadSong("TitleScreen", "Sounds\\TitleScreen");

            _audio.LoadSound("ChainfallIntro", "Sounds\\ChainfallIntro1");
            _audio.LoadSound("Menu", "Sounds\\Menu");

            _audio.LoadSound("Item Pickup_01-01", "Sounds\\Item Pickup_01-01");
            _audio.LoadSound("EnemyFire1", "Sounds\\EnemyFire1");
            _audio.LoadSound("EnemyFire2", "Sounds\\EnemyFire2");
            _audio.LoadSound("EnemyFire3", "Sounds\\EnemyFire3");
            _audio.LoadSound("Explosion1", "Sounds\\Explosion1");
            _audio.LoadSound("Explosion2", "Sounds\\Explosion2");
            _audio.LoadSound("Explosion3", "Sounds\\Explosion3");
            _audio.LoadSound("Dragon Hit", "Sounds\\Dragon Hit");
            _audio.LoadSound("Flame1_Loopable", "Sounds\\Flame1_Loopable");
            _audio.LoadSound("Chainpull_Boss", "Sounds\\Chainpull");
            _audio.LoadSound("Lightning_Balls", "Sounds\\Lightning_Balls");
            _audio.LoadSound("Enemy_Fire_2_Blueish_Projectile", "Sounds\\Enemy_Fire_2_Blueish_Projectile");
            _audio.LoadSound("Meteor_Shoot", "Sounds\\Meteor_Shot");
            _audio.LoadSound("Meteor_Hit", "Sounds\\Meteor_Hit");
            _audio.LoadSound("Turret", "Sounds\\Turret");
            _audio.LoadSound("TESLA", "Sounds\\TESLA1");
            _audio.LoadSound("Enemy_Ship", "Sounds\\Enemy_Ship");
            _audio.LoadSound("Enemy_Ship_2", "Sounds\\Enemy_Ship_2");
            _audio.LoadSound("Dragon_Catch", "Sounds\\Dragon_Catch");
            _audio.LoadSound("Dead_Dragon", "Sounds\\Dead_Dragon");
            _audio.LoadSound("Charge_Shot_Louder", "Sounds\\Charge_Shot_Louder");
            _audio.LoadSound("Big_Laser", "Sounds\\Big_Laser");
            _audio.LoadSound("Small_Laser", "Sounds\\Small_Laser");
            _audio.LoadSound("DISC_SHOT", "Sounds\\DISC_SHOT");
            _audio.LoadSound("START_GAME", "Sounds\\START_GAME");
            _audio.LoadSound("Menu_Open", "Sounds\\Menu_Open");
            _audio.LoadSound("Menu_Close", "Sounds\\Menu_Close");
            _audio.LoadSound("ACID_SHOT", "Sounds\\ACID_SHOT");
            _audio.LoadSound("BossDefeat", "Sounds\\Boss_Defeat");
            _audio.LoadSound("Glaive", "Sounds\\Glaive");
            #endregion        
            #region sprites
            //ui 
            _Sprites.Add("Rage", new Sprite("Rage", 64, 74));
            _Sprites.Add("Cage", new Sprite("Cage", 63, 126));
            _Sprites.Add("Rectangle", new Sprite("Rectangle", 1, 1));
            _Sprites.Add("PathVertex", new Sprite("PathVertex", 7, 7));

            //Dragon1
            _Sprites.Add("Dragon1", new Sprite("Dragon Malice Sheet (250x180)", 250, 180));
            // The 250 by 180 frame size matches the size in the sheet name. Each set gives a start
            // frame, an end frame, a flag that is true for the repeating sets such as Fly, and the
            // set to follow. GlideLeft runs 30 to 36 and names GlideLeftLoop, which holds frame
            // 37; GlideLeftReturn runs 36 back to 30 and names Fly, so a glide is entered, held
            // and left as three sets. Dragon2 to Dragon4 repeat these ranges, so all four sheets
            // must share this frame layout.
            _Sprites["Dragon1"].addSet("Fly", 6, 29, true, "", true);
            _Sprites["Dragon1"].addSet("GlideLeft", 30, 36, false, "GlideLeftLoop", true);
            _Sprites["Dragon1"].addSet("GlideLeftLoop", 37, 37, true, "", true);
            _Sprites["Dragon1"].addSet("GlideLeftReturn", 36, 30, false, "Fly", true);
            _Sprites["Dragon1"].addSet("GlideRight", 48, 54, false, "GlideRightLoop", true);
            _Sprites["Dragon1"].addSet("GlideRightLoop", 54, 54, true, "", true);
            _Sprites["Dragon1"].addSet("GlideRightReturn", 54, 48, false, "Fly", true);
            _Sprites["Dragon1"].addSet("DropBack", 1, 1, false, "", true);

            //Dragon2
            _Sprites.Add("Dragon2", new Sprite("Dragon Terror (250x180)", 250, 180));
            _Sprites["Dragon2"].addSet("Fly", 6, 29, true, "", true);
            _Sprites["Dragon2"].addSet("GlideLeft", 30, 36, false, "GlideLeftLoop", true);
            _Sprites["Dragon2"].addSet("GlideLeftLoop", 37, 37, true, "", true);
            _Sprites["Dragon2"].addSet("GlideLeftReturn", 36, 30, false, "Fly", true);
            _Sprites["Dragon2"].addSet("GlideRight", 48, 54, false, "GlideRightLoop", true);
            _Sprites["Dragon2"].addSet("GlideRightLoop", 54, 54, true, "", true);
            _Sprites["Dragon2"].addSet("GlideRightReturn", 54, 48, false, "Fly", true);
            _Sprites["Dragon2"].addSet("DropBack", 1, 1, false, "", true);

            //Dragon3
            _Sprites.Add("Dragon3", new Sprite("Dragon Woe Sheet (250x180)", 250, 180));
            _Sprites["Dragon3"].addSet("Fly", 6, 29, true, "", true);
            _Sprites["Dragon3"].addSet("GlideLeft", 30, 36, false, "GlideLeftLoop", true);
            _Sprites["Dragon3"].addSet("GlideLeftLoop", 37, 37, true, "", true);
            _Sprites["Dragon3"].addSet("GlideLeftReturn", 36, 30, false, "Fly", true);
            _Sprites["Dragon3"].addSet("GlideRight", 48, 54, false, "GlideRightLoop", true);
            _Sprites["Dragon3"].addSet("GlideRightLoop", 54, 54, true, "", true);
            _Sprites["Dragon3"].addSet("GlideRightReturn", 54, 48, false, "Fly", true);
            _Sprites["Dragon3"].addSet("DropBack", 1, 1, false, "", true);

            //Dragon4
            _Sprites.Add("Dragon4", new Sprite("Dragon Chaos Sheet (250x180)", 250, 180));
            _Sprites["Dragon4"].addSet("Fly", 6, 29, true, "", true);
            _Sprites["Dragon4"].addSet("GlideLeft", 30, 36, false, "GlideLeftLoop", true);
            _Sprites["Dragon4"].addSet("GlideLeftLoop", 37, 37, true, "", true);
            _Sprites["Dragon4"].addSet("GlideLeftReturn", 36, 30, false, "Fly", true);
            _Sprites["Dragon4"].addSet("GlideRight", 48, 54, false, "GlideRightLoop", true);
            _Sprites["Dragon4"].addSet("GlideRightLoop", 54, 54, true, "", true);
            _Sprites["Dragon4"].addSet("GlideRightReturn", 54, 48, false, "Fly", true);
            _Sprites["Dragon4"].addSet("DropBack", 1, 1, false, "", true);

            //Dragon5
            _Sprites.Add("Dragon5", new Sprite("Dragon5", 241, 175));
            // Dragon5 has its own frame size and only a Fly set of frames 0 to 11, with no glide
            // sets.
            _Sprites["Dragon5"].addSet("Fly", 0, 11, true, "", true);


            //Projectiles
            _Sprites.Add("Shieldsplosion", new Sprite("Projectiles\\rippleSheet", 360, 360));
            _Sprites["Shieldsplosion"].addSet("Shieldsplosion", 0, 29, false, "", true);

            // Spaceship
            _Sprites.Add("Spaceship", new Sprite("Sprites\\EnemyShips\\SmallShip", 48, 50));
            _Sprites.Add("DoubleShot", new Sprite("Sprites\\EnemyShips\\DoubleShot", 64, 103));
            _Sprites.Add("SingleShot", new Sprite("Sprites\\EnemyShips\\SingleShot", 64, 61));
            _Sprites.Add("TripleShot", new Sprite("Sprites\\EnemyShips\\TripleShot", 65, 72));
            _Sprites.Add("Dozer", new Sprite("Sprites\\EnemyShips\\Dozer", 65, 72));
            _Sprites.Add("TurretFire", new Sprite("Sprites\\EnemyShips\\turretfire", 80, 80));
            _Sprites.Add("Hooker", new Sprite("Sprites\\EnemyShips\\Hooker", 128, 156));
            _Sprites.Add("Looper", new Sprite("Sprites\\EnemyShips\\Fodder", 97, 56));

            _Sprites.Add("ExcaliburLanvoro", new Sprite("Sprites\\EnemyShips\\ExcaliburLanvoro", 200, 350));
            _Sprites.Add("ExcaliburShot", new Sprite("Projectiles\\ExcaliburShot", 64, 64));
            // Shoot and ReverseShoot name each other, so the shot runs 0 to 11, back from 10 to 1,
            // and repeats without showing the end frames twice.
            _Sprites["ExcaliburShot"].addSet("Shoot", 0, 11, true, "ReverseShoot", true);
            _Sprites["ExcaliburShot"].addSet("ReverseShoot", 10, 1, true, "Shoot", true);

            _Sprites.Add("TrilaserLanvoro", new Sprite("Sprites\\EnemyShips\\TriLaser Lanvoro", 668, 357));
            _Sprites.Add("TrilaserLanvoroMainLaser", new Sprite("Sprites\\EnemyShips\\TriLaser Lanvoro MainLaser", 280, 280));
            // Both laser sheets share one layout: frames 0 to 17 are the repeating Shield set, 18
            // to 37 Charge, 38 to 58 Fire and 59 the single Broken frame.
            _Sprites["TrilaserLanvoroMainLaser"].addSet("Fire", 38, 58, false, "", true);
            _Sprites["TrilaserLanvoroMainLaser"].addSet("Shield", 0, 17, true, "", true);
            _Sprites["TrilaserLanvoroMainLaser"].addSet("Broken", 59, 59, false, "", true);
            _Sprites["TrilaserLanvoroMainLaser"].addSet("Charge", 18, 37, false, "", true);
            _Sprites.Add("TrilaserLanvoroSideLaser", new Sprite("Sprites\\EnemyShips\\TriLaser Lanvoro SideLaser", 200, 200));
            _Sprites["TrilaserLanvoroSideLaser"].addSet("Fire", 38, 58, false, "", true);
            _Sprites["TrilaserLanvoroSideLaser"].addSet("Shield", 0, 17, true, "", true);
            _Sprites["TrilaserLanvoroSideLaser"].addSet("Broken", 59, 59, false, "", true);
            _Sprites["TrilaserLanvoroSideLaser"].addSet("Charge", 18, 37, false, "", true);



            _Sprites.Add("Trapper", new Sprite("Sprites\\EnemyShips\\Trapper", 91, 80));

            _Sprites.Add("SideLaser", new Sprite("Sprites\\EnemyShips\\SideShot", 60, 1));
            _Sprites.Add("MainLaser", new Sprite("Sprites\\EnemyShips\\MainShot", 180, 1));
            _Sprites.Add("SideLaserShoot", new Sprite("Sprites\\EnemyShips\\SideShotShoot", 60, 1));
            _Sprites.Add("MainLaserShoot", new Sprite("Sprites\\EnemyShips\\MainShotShoot", 180, 1));

            _Sprites.Add("OrbyLanvoro", new Sprite("Sprites\\EnemyShips\\OrbyLanvoro", 196, 196));
            _Sprites.Add("OrbyLanvoroInner", new Sprite("Sprites\\EnemyShips\\OrbyLanvoroInner", 196, 196));
            _Sprites.Add("OrbyBuddy", new Sprite("Sprites\\EnemyShips\\OrbyBuddy", 47, 48));

            _Sprites.Add("TurretCrystal", new Sprite("Weapons\\turretcrystal", 70, 70));

            _Sprites.Add("Missile", new Sprite("Weapons\\Missile", 52, 104));

            //Level 3 Boss
            _Sprites.Add("LWWeakPoint", new Sprite("Sprites\\EnemyShips\\LWweakpoint", 100, 100));
            _Sprites.Add("LWUnit", new Sprite("Sprites\\EnemyShips\\LWUnit", 100, 100));
            _Sprites.Add("LWUnit2", new Sprite("Sprites\\EnemyShips\\LWUnit2", 100, 100));
            _Sprites.Add("LWWall", new Sprite("Sprites\\EnemyShips\\LWWall", 1080, 100));
            _Sprites["LWWall"].addSet("Fly", 0, 8, true, "", true);

            //Level 1 Turret
            _Sprites.Add("Turret", new Sprite("Sprites\\EnemyShips\\turret-ship_03", 77, 74));

            //PowerUp Collect Icons
            _Sprites.Add("pu_Acid", new Sprite("UI\\elementMystery_03", 35, 34));
            _Sprites.Add("pu_Fire", new Sprite("UI\\elementFire_03", 35, 34));
            // pu_Dark loads the same image as pu_Acid, and DropDark below shares DropAcid's image,
            // so acid and dark power-ups look alike in both places.
            _Sprites.Add("pu_Dark", new Sprite("UI\\elementMystery_03", 35, 34));
            _Sprites.Add("pu_Lightning", new Sprite("UI\\elementLightning_03", 35, 34));

            //PowerUp Drop Icons
            _Sprites.Add("DropAcid", new Sprite("UI\\dropMystery", 62, 62));
            _Sprites.Add("DropFire", new Sprite("UI\\dropFire", 62, 62));
            _Sprites.Add("DropDark", new Sprite("UI\\dropMystery", 62, 62));
            _Sprites.Add("DropLightning", new Sprite("UI\\dropLightning", 62, 62));
            _Sprites.Add("WeaponIncrease", new Sprite("UI\\dropLevelUp", 62, 62));

            //Fire Effects
            _Sprites.Add("efFireTorrent", new Sprite("FireTorrentEffect", 192, 192));

            // Particle System Sprites
            _Sprites.Add("pSmoke", new Sprite("pSmoke", 32, 32));
            _Sprites.Add("pGib", new Sprite("pGib", 20, 20));
            _Sprites.Add("pFire", new Sprite("pFire", 10, 10));
            // A two-frame repeating set on a 10 by 10 sprite.
            _Sprites["pFire"].addSet("Shoot", 0, 1, true, "", true);
            _Sprites.Add("pLightning", new Sprite("pLightning", 7, 7));

            //Chain Link
            _Sprites.Add("chainlink", new Sprite("Weapons\\chainlink", 16, 8));

            //Harpoon
            _Sprites.Add("Harpoon", new Sprite("Weapons\\harpoonweapon", 96, 17));
            // Embedded holds frame 1 of the harpoon sheet.
            _Sprites["Harpoon"].addSet("Embedded", 1, 1, false, "", true);

            _Sprites.Add("Projectile", new Sprite("Projectile", 32, 32));
            _Sprites.Add("EnemyProjectile", new Sprite("EnemyProjectile", 32, 32));
            _Sprites.Add("Projectile_GravityShot", new Sprite("Projectile_GravityShot", 16, 16));
            _Sprites.Add("Projectile_BombShot", new Sprite("Projectile_BombShot", 16, 16));
            _Sprites.Add("Projectile_ChainLightning", new Sprite("Projectile_ChainLightning", 18, 25));
            _Sprites.Add("Projectile_Split", new Sprite("Projectile_Split", 8, 8));
            _Sprites.Add("Projectile_FireTorrent", new Sprite("Projectile_FireTorrent", 32, 32));
            _Sprites.Add("Projectile_HowToTrainYourDragon", new Sprite("Projectile_HowToTrainYourDragon", 64, 64));
            //Tandem Hold
            _Sprites.Add("Projectile_TandemHold", new Sprite("TandemHold",64,64));
            // Spark repeats frames 0 to 2.
            _Sprites["Projectile_TandemHold"].addSet("Spark", 0, 2, true, "", true);

            // Shooting Laser Sprites
            _Sprites.Add("Projectile_Laser", new Sprite("Laser", 1, 1));
            _Sprites.Add("Projectile_Flame", new Sprite("Flame", 32, 32));

            _Sprites.Add("Projectile_SplitBounce", new Sprite("Projectiles\\diskWeaponSmall", 64, 64));
            _Sprites.Add("Projectile_AcidWall", new Sprite("Projectiles\\weaponAcidBall", 16, 16));
            _Sprites.Add("Projectile_ChargeShot1", new Sprite("Projectiles\\shieldBlue", 300, 300));
            _Sprites.Add("Projectile_ChargeShot2", new Sprite("Projectiles\\shieldYellowFire", 300, 300));
            _Sprites.Add("Projectile_Bounce", new Sprite("Projectiles\\bounce", 40, 40));
            _Sprites.Add("Projectile_LighthningBall", new Sprite("Projectiles\\LightningBall", 25, 25));

            //Meteor
            _Sprites.Add("Projectile_MeteorLvl1", new Sprite("Projectiles\\meteor\\meteor_mainLvl1", 80, 54));
            _Sprites.Add("Projectile_MeteorLvl2", new Sprite("Projectiles\\meteor\\meteor_mainLvl2", 160, 109));
            _Sprites.Add("Projectile_MeteorLvl2Break1", new Sprite("Projectiles\\meteor\\MeteorLvl2Break", 80, 62));
            _Sprites.Add("Projectile_MeteorLvl2Break2", new Sprite("Projectiles\\meteor\\MeteorLvl2Break2", 80, 38));
            _Sprites.Add("Projectile_MeteorLvl3", new Sprite("Projectiles\\meteor\\meteor_mainLvl3", 200, 136));
            _Sprites.Add("Projectile_MeteorLvl3Break1", new Sprite("Projectiles\\meteor\\MeteorBreakLvl3-1", 50, 60));
            _Sprites.Add("Projectile_MeteorLvl3Break2", new Sprite("Projectiles\\meteor\\MeteorBreakLvl3-2", 50, 42));
            _Sprites.Add("Projectile_MeteorLvl3Break3", new Sprite("Projectiles\\meteor\\MeteorBreakLvl3-3", 50, 39));
            _Sprites.Add("Projectile_MeteorLvl3Break4", new Sprite("Projectiles\\meteor\\MeteorBreakLvl3-4", 50, 42));
           

            _Sprites.Add("PinkSquare", new Sprite("PinkSquare", 40, 40));

            #region Random_BG_Images
            _Sprites.Add("bush_13", new Sprite("Backgrounds\\Level1\\bush_13", 161, 164));
            _Sprites.Add("caves_crash1", new Sprite("Backgrounds\\Level1\\caves_crash1", 345, 346));
            _Sprites.Add("caves_crash2", new Sprite("Backgrounds\\Level1\\caves_crash2", 274, 267));
            _Sprites.Add("caves_crash3", new Sprite("Backgrounds\\Level1\\caves_crash3", 366, 347));
            _Sprites.Add("caves_crator1", new Sprite("Backgrounds\\Level1\\caves_crator1", 1038, 720));
            _Sprites.Add("caves_crator2", new Sprite("Backgrounds\\Level1\\caves_crator2", 846, 720));
            _Sprites.Add("caves_dragonStatue", new Sprite("Backgrounds\\Level1\\caves_dragonStatue", 410, 194));
            _Sprites.Add("caves_dragonStatueBroken", new Sprite("Backgrounds\\Level1\\caves_dragonStatueBroken", 410, 194));
            _Sprites.Add("caves_level0", new Sprite("Backgrounds\\Level1\\caves_level0", 1280, 720));
            _Sprites.Add("caves_level1", new Sprite("Backgrounds\\Level1\\caves_level1", 580, 648));
            _Sprites.Add("caves_level1a", new Sprite("Backgrounds\\Level1\\caves_level1a", 580, 648));
            _Sprites.Add("caves_level2", new Sprite("Backgrounds\\Level1\\caves_level2", 580, 648));
            _Sprites.Add("caves_level3", new Sprite("Backgrounds\\Level1\\caves_level3", 580, 648));
            _Sprites.Add("caves_level3b", new Sprite("Backgrounds\\Level1\\caves_level3b", 1175, 507));
            _Sprites.Add("caves_level3c", new Sprite("Backgrounds\\Level1\\caves_level3c", 771, 651));
            _Sprites.Add("caves_level3d", new Sprite("Backgrounds\\Level1\\caves_level3d", 771, 651));
            _Sprites.Add("caves_level4", new Sprite("Backgrounds\\Level1\\caves_level4", 580, 648));
            _Sprites.Add("caves_level4b", new Sprite("Backgrounds\\Level1\\caves_level4b", 711, 574));
            _Sprites.Add("caves_level4c", new Sprite("Backgrounds\\Level1\\caves_level4c", 1280, 1280));
            _Sprites.Add("caves_level4d", new Sprite("Backgrounds\\Level1\\caves_level4d", 711, 526));
            _Sprites.Add("caves_volcano1", new Sprite("Backgrounds\\Level1\\caves_volcano1", 502, 495));
            _Sprites.Add("cloud_1", new Sprite("Backgrounds\\Level1\\cloud_1", 942, 548));
            _Sprites.Add("cloud_2", new Sprite("Backgrounds\\Level1\\cloud_2", 733, 390));
            _Sprites.Add("cloud_3", new Sprite("Backgrounds\\Level1\\cloud_3", 733, 390));
            _Sprites.Add("cloud_4", new Sprite("Backgrounds\\Level1\\cloud_4", 566, 539));
            _Sprites.Add("cloud_5", new Sprite("Backgrounds\\Level1\\cloud_5", 641, 498));
            _Sprites.Add("flower_12", new Sprite("Backgrounds\\Level1\\flower_12", 189, 184));
            _Sprites.Add("grass_06", new Sprite("Backgrounds\\Level1\\grass_06", 817, 817));
            _Sprites.Add("ground_25", new Sprite("Backgrounds\\Level1\\ground_25", 1280, 720));
            _Sprites.Add("nest_05", new Sprite("Backgrounds\\Level1\\nest_05", 339, 341));
            _Sprites.Add("riverSplit_01", new Sprite("Backgrounds\\Level1\\riverSplit_01", 1280, 1440));
            _Sprites.Add("river_14", new Sprite("Backgrounds\\Level1\\river_14", 1280, 2880));
            _Sprites.Add("templeEntrance_02", new Sprite("Backgrounds\\Level1\\templeEntrance_02", 1280, 2162));
            _Sprites.Add("tree_27", new Sprite("Backgrounds\\Level1\\tree_27", 303, 291));
            _Sprites.Add("waterfallRiver_04", new Sprite("Backgrounds\\Level1\\waterfallRiver_04", 1280, 895));
            _Sprites.Add("well_20", new Sprite("Backgrounds\\Level1\\well_20", 372, 416));
            _Sprites.Add("River", new Sprite("Backgrounds\\Level1\\River", 800, 720));
            _Sprites.Add("RiverRun", new Sprite("Backgrounds\\Level1\\RiverRun", 800, 720));
            // Keys need not match file names: TempleFloor loads the file 51.
            _Sprites.Add("TempleFloor", new Sprite("Backgrounds\\Level1\\51", 1280, 720));

            #region Background Level 2
            _Sprites.Add("blackBG", new Sprite("Backgrounds\\Level2\\blackBG", 1280, 720));
            _Sprites.Add("building1_03", new Sprite("Backgrounds\\Level2\\building1_03", 321, 296));
            _Sprites.Add("building2_03", new Sprite("Backgrounds\\Level2\\building2_03", 321, 296));
            _Sprites.Add("building3(spaceFloater)_03", new Sprite("Backgrounds\\Level2\\building2_03", 321, 296));
            _Sprites.Add("building3_03", new Sprite("Backgrounds\\Level2\\building3_03", 242, 247));
            _Sprites.Add("building4_03", new Sprite("Backgrounds\\Level2\\building4_03", 242, 247));
            _Sprites.Add("building3_03_3", new Sprite("Backgrounds\\Level2\\building4_03_03", 242, 247));
            _Sprites.Add("building5_03", new Sprite("Backgrounds\\Level2\\building5_03", 242, 247));
            _Sprites.Add("connector_03", new Sprite("Backgrounds\\Level2\\connector_03", 545, 54));
            _Sprites.Add("crystalBlue1_03", new Sprite("Backgrounds\\Level2\\crystalBlue1_03", 263, 247));
            _Sprites.Add("crystalBlue2_03", new Sprite("Backgrounds\\Level2\\crystalBlue1_03", 263, 247));
            _Sprites.Add("crystalGold1_03", new Sprite("Backgrounds\\Level2\\crystalGold1_03", 263, 247));
            _Sprites.Add("crystalGold2_03", new Sprite("Backgrounds\\Level2\\crystalGold2_03", 263, 247));
            _Sprites.Add("crystalPurple1_03", new Sprite("Backgrounds\\Level2\\crystalPurple1_03", 263, 247));
            _Sprites.Add("crystalPurple2_03", new Sprite("Backgrounds\\Level2\\crystalPurple2_03", 263, 247));
            _Sprites.Add("crystalViolet1_03", new Sprite("Backgrounds\\Level2\\crystalViolet1_03", 263, 247));
            _Sprites.Add("crystalViolet2_03", new Sprite("Backgrounds\\Level2\\crystalViolet2_03", 263, 247));
            _Sprites.Add("lightBlue", new Sprite("Backgrounds\\Level2\\lightBlue", 1280, 720));
            _Sprites.Add("lightGreen", new Sprite("Backgrounds\\Level2\\lightGreen", 1280, 720));
            _Sprites.Add("lightPurple", new Sprite("Backgrounds\\Level2\\lightPurple", 1280, 720));
            _Sprites.Add("lightTeal", new Sprite("Backgrounds\\Level2\\lightTeal", 1280, 720));
            _Sprites.Add("rock_03", new Sprite("Backgrounds\\Level2\\rock_03", 482, 299));
            _Sprites.Add("rock_04_03", new Sprite("Backgrounds\\Level2\\rock_04_03", 566, 385));
            _Sprites.Add("rock1_03", new Sprite("Backgrounds\\Level2\\rock1_03", 589, 482));
            _Sprites.Add("rock2_03", new Sprite("Backgrounds\\Level2\\rock1_03", 572, 374));
            _Sprites.Add("stars_00001", new Sprite("Backgrounds\\Level2\\stars_00001", 1280, 720));
            _Sprites.Add("stars_00002", new Sprite("Backgrounds\\Level2\\stars_00002", 1280, 720));
            _Sprites.Add("stars_00003", new Sprite("Backgrounds\\Level2\\stars_00003", 1280, 720));
            _Sprites.Add("stars_00004", new Sprite("Backgrounds\\Level2\\stars_00004", 1280, 720));
            _Sprites.Add("stars_00005", new Sprite("Backgrounds\\Level2\\stars_00005", 1280, 720));
            _Sprites.Add("stars_00006", new Sprite("Backgrounds\\Level2\\stars_00006", 1280, 720));
            _Sprites.Add("stars_00007", new Sprite("Backgrounds\\Level2\\stars_00007", 1280, 720));
            _Sprites.Add("stars_00008", new Sprite("Backgrounds\\Level2\\stars_00008", 1280, 720));
            _Sprites.Add("stars_00009", new Sprite("Backgrounds\\Level2\\stars_00009", 1280, 720));
            _Sprites.Add("stars_00010", new Sprite("Backgrounds\\Level2\\stars_00010", 1280, 1280));
            _Sprites.Add("turret_03", new Sprite("Backgrounds\\Level2\\turret_03", 511, 477));
            _Sprites.Add("turretShip", new Sprite("Backgrounds\\Level2\\turretShip", 440, 1000));
            _Sprites.Add("AlienHouse_1", new Sprite("Backgrounds\\Level3\\AlienHouse_1", 398, 475));
            _Sprites.Add("AlienHouse_2", new Sprite("Backgrounds\\Level3\\AlienHouse_2", 453, 486));
            _Sprites.Add("AlienHouse_3", new Sprite("Backgrounds\\Level3\\AlienHouse_3", 453, 540));
            _Sprites.Add("CageBottem", new Sprite("Backgrounds\\Level3\\CageBottem", 195, 210));
            _Sprites.Add("CageTop", new Sprite("Backgrounds\\Level3\\CageTop", 195, 210));
            _Sprites.Add("Conductor_Circut", new Sprite("Backgrounds\\Level3\\Conductor_Circut", 932, 1663));
            _Sprites.Add("Conveyor_Belt_1", new Sprite("Backgrounds\\Level3\\Conveyor_Belt_1", 195, 584));
            _Sprites.Add("DeadDragon", new Sprite("Backgrounds\\Level3\\DeadDragon", 234, 152));
            _Sprites.Add("DoubleShot3", new Sprite("Backgrounds\\Level3\\DoubleShot", 64, 103));
            _Sprites.Add("Fodder", new Sprite("Backgrounds\\Level3\\Fodder", 97, 56));
            _Sprites.Add("GiantScrew", new Sprite("Backgrounds\\Level3\\GiantScrew", 181, 175));
            _Sprites.Add("GlassCorridor", new Sprite("Backgrounds\\Level3\\GlassCorridor", 1280, 720));
            _Sprites.Add("Glass_Corridor_beams", new Sprite("Backgrounds\\Level3\\Glass_Corridor_beams", 1280, 1120));
            _Sprites.Add("Glass_Screen_1", new Sprite("Backgrounds\\Level3\\Glass_Screen_1", 934, 879));
            _Sprites.Add("Glass_Screen_2", new Sprite("Backgrounds\\Level3\\Glass_Screen_2", 1280, 720));
            _Sprites.Add("Hooker3", new Sprite("Backgrounds\\Level3\\Hooker", 128, 156));
            _Sprites.Add("Launcher_1", new Sprite("Backgrounds\\Level3\\Launcher_1", 327, 440));
            _Sprites.Add("Launcher_2", new Sprite("Backgrounds\\Level3\\Launcher_2", 327, 440));
            _Sprites.Add("Launcher_5", new Sprite("Backgrounds\\Level3\\Launcher_5", 327, 440));
            _Sprites.Add("Launcher_6", new Sprite("Backgrounds\\Level3\\Launcher_6", 327, 440));
            _Sprites.Add("MetalPlate_1", new Sprite("Backgrounds\\Level3\\MetalPlate_1", 379, 363));
            _Sprites.Add("MetalPlate_2", new Sprite("Backgrounds\\Level3\\MetalPlate_2", 379, 363));
            _Sprites.Add("Metal_Box", new Sprite("Backgrounds\\Level3\\Metal_Box", 181, 175));
            _Sprites.Add("Port_Hole", new Sprite("Backgrounds\\Level3\\Port_Hole", 181, 175));
            _Sprites.Add("ShipHull", new Sprite("Backgrounds\\Level3\\ShipHull", 1280, 720));
            _Sprites.Add("SingleShot3", new Sprite("Backgrounds\\Level3\\SingleShot", 64, 61));
            _Sprites.Add("Smaller_Screw", new Sprite("Backgrounds\\Level3\\Smaller_Screw", 73, 70));
            _Sprites.Add("SmallShip", new Sprite("Backgrounds\\Level3\\SmallShip", 48, 50));
            _Sprites.Add("Trapper3", new Sprite("Backgrounds\\Level3\\Trapper", 91, 80));
            _Sprites.Add("TripleShot3", new Sprite("Backgrounds\\Level3\\TripleShot", 65, 72));

            #endregion
            #endregion

            #region UI

            #region My UI (Refer to Designzzzz_StyleGuide.pdf)
            // title and home are the full-screen backgrounds named by the Start, LevelEnd and
            // First menus below.
            _Sprites.Add("title", new Sprite("UI\\title", 1280, 720));
            _Sprites.Add("home", new Sprite("UI\\home", 1280, 720));
            _Sprites.Add("CreditsBackground", new Sprite("UI\\holderEmpty", 1189, 597));
            _Sprites.Add("CreditsLogo", new Sprite("UI\\holderLogo", 1189, 597));
            _Sprites.Add("TopBar", new Sprite("UI\\topBar", 1280, 43));
            _Sprites.Add("CharacterSelecter", new Sprite("UI\\CharacterSelecter", 252, 450));
            _Sprites.Add("PlayerSelectRed", new Sprite("UI\\dragonSelectRed", 260, 493));
            _Sprites.Add("PlayerSelectBlue", new Sprite("UI\\dragonSelectBlue", 260, 493));
            _Sprites.Add("PlayerSelectGreen", new Sprite("UI\\dragonSelectGreen", 260, 493));
            _Sprites.Add("PlayerSelectYellow", new Sprite("UI\\dragonSelectYellow", 260, 493));
            _Sprites.Add("MainButton", new Sprite("UI\\btnMain", 123, 60));
            _Sprites.Add("ForgiveMe", new Sprite("UI\\forgiveMe", 123, 60));
            _Sprites.Add("Blank", new Sprite("UI\\Blank", 1, 1));
            _Sprites.Add("DVSMedallion", new Sprite("UI\\DVSMedallion", 119, 120));
            _Sprites.Add("PressStart", new Sprite("UI\\btnPressStart", 299, 43));
            _Sprites.Add("SelecterMedallion", new Sprite("UI\\SelecterMedallion", 135, 134));

            //arrow
            _Sprites.Add("btnAL", new Sprite("UI\\btn_arrow_15", 51, 55));
            _Sprites.Add("btnALO", new Sprite("UI\\btn_arrowOver_15", 51, 55));

            _Sprites.Add("btnAR", new Sprite("UI\\btn_arrow_17", 51, 55));
            _Sprites.Add("btnARO", new Sprite("UI\\btn_arrowOver_17", 51, 55));

            _Sprites.Add("btnRet", new Sprite("UI\\btn_return_15", 149, 55));
            _Sprites.Add("btnRetO", new Sprite("UI\\btn_returnOver_15", 149, 55));

            _Sprites.Add("btnContinue", new Sprite("UI\\btn_continue_15", 149, 55));
            _Sprites.Add("btnContinueO", new Sprite("UI\\btn_continueOver_15", 149, 55));

            _Sprites.Add("btnExit", new Sprite("UI\\btn_exit_15", 149, 55));
            _Sprites.Add("btnExitO", new Sprite("UI\\btn_exitOver_15", 149, 55));

            _Sprites.Add("Tutorial", new Sprite("UI\\Tutorial", 1280, 720));
            _Sprites.Add("CharacterStats", new Sprite("UI\\characterStats", 297, 106));
            _Sprites.Add("BButton", new Sprite("UI\\BButton", 35, 34));
            
            //hub
            _Sprites.Add("hubBlue", new Sprite("UI\\hubBlue_03", 92, 93));
            _Sprites.Add("hubGold", new Sprite("UI\\hubGold_03", 92, 93));

            //charge progress
            _Sprites.Add("ChargeProgress", new Sprite("UI\\chargeEmpty_06", 17, 35));

            //player stuff
            _Sprites.Add("PlayerTextArea", new Sprite("UI\\PlayerTextArea", 250, 56));
            // One single-frame set per player colour, so picking a colour means picking a set
            // name.
            _Sprites["PlayerTextArea"].addSet("Red", 0, 0, false, "", true);
            _Sprites["PlayerTextArea"].addSet("Yellow", 1, 1, false, "", true);
            _Sprites["PlayerTextArea"].addSet("Green", 2, 2, false, "", true);
            _Sprites["PlayerTextArea"].addSet("Blue", 3, 3, false, "", true);

            //character check
            _Sprites.Add("CharacterIcons", new Sprite("UI\\CharacterIcons", 136, 136));
            // Dragon3 maps to frame 3 and Dragon4 to frame 2, so the icon order on the sheet
            // differs from the dragon numbering.
            _Sprites["CharacterIcons"].addSet("Dragon1", 0, 0, false, "", true);
            _Sprites["CharacterIcons"].addSet("Dragon2", 1, 1, false, "", true);
            _Sprites["CharacterIcons"].addSet("Dragon3", 3, 3, false, "", true);
            _Sprites["CharacterIcons"].addSet("Dragon4", 2, 2, false, "", true);

            _Sprites.Add("UIChainLink", new Sprite("UI\\ChainLink", 27, 12));
            // Set "0" shows frame 1 and set "1" shows frame 0.
            _Sprites["UIChainLink"].addSet("0", 1, 1, false, "", true);
            _Sprites["UIChainLink"].addSet("1", 0, 0, false, "", true);

            #endregion

            _Sprites.Add("Parallax_Starfield", new Sprite("Parralax_Starfield", 1280, 720));

            _Sprites.Add("ElectricWall", new Sprite("Sprites\\EnemyShips\\ElectricWall", 1280, 100));

            _Sprites.Add("Mothership", new Sprite("Sprites\\EnemyShips\\Mothership", 250, 285));
            #endregion           

            #endregion
            #region Fonts
            // Load Fonts
            _SpriteFonts.Add("Default", _Content.Load<SpriteFont>("myFont"));
            // Fonts load directly through _Content, ahead of the sprite loop below, so _Content
            // must be assigned by the time LoadContent runs.
            _SpriteFonts.Add("Small", _Content.Load<SpriteFont>("Small"));
            _SpriteFonts.Add("Editor", _Content.Load<SpriteFont>("editorFont")); 
            #endregion


            #region Menus

            // Loads every registered sprite once, after all Add calls; a sprite added after this
            // loop would not get LoadContent, so new sprites belong above it.
            foreach (Sprite sprite in _Sprites.Values)
                sprite.LoadContent();
            #region Main Menu Theme
            // Buttons below name these two themes by key: Main for most menus, MainMenu for the
            // home-screen and Continue buttons. Each theme names a font key from _SpriteFonts and
            // a sprite key from _Sprites, both added above.
            _Themes.Add("Main",
                new MenuTheme(Color.DarkBlue, Color.Lime, Color.DarkCyan, Color.DarkGray, "Default", "Blank", Justification.Right));
            _Themes.Add("MainMenu",
                new MenuTheme(Color.White, Color.White, Color.White, Color.White, "Default", "ForgiveMe", Justification.Center));
            #endregion

            #region Press Start Menu
            // The PRESS START button sits at negative x, left of the visible area, while the
            // PressStart image shows the prompt; pressing it runs LoadMenu. Start is the only menu
            // enabled in LoadContent, so it is the first screen.
            _Menus.Add("Start", new Menu("title", Color.White, Vector2.Zero, new Vector2(1280, 720)));
            _Menus["Start"].AddButton("PRESS START", new Vector2(-580, 270), "Main", LoadMenu);
            _Menus["Start"].AddImage("PressStart", "PressStart", new Vector2(505, 593));
            _Menus["Start"].SetControlFadeProperties("PressStart",1, .01f,1,false,true,true);
            _Menus["Start"].Enable();
            #endregion

            #region New - Level Ending Menu
            // Shown by LoadLevelEnd between levels; its button runs Continue.
            _Menus.Add("LevelEnd", new Menu("title", Color.White, Vector2.Zero, new Vector2(1280, 720)));
            _Menus["LevelEnd"].AddButton("PRESS A TO CONTINUE", new Vector2(-580, 270), "Main", Continue);
            _Menus["LevelEnd"].AddImage("Logo", "CreditsLogo", new Vector2(64, 32));
            _Menus["LevelEnd"].AddImage("PressStart", "PressStart", new Vector2(505, 653));
            _Menus["LevelEnd"].SetControlFadeProperties("PressStart", 1, .01f, 1, false, true, true);
            #endregion

            #region New - Level Ending Menu - Continue
            // Continue enables this and Next deactivates it again.
            _Menus.Add("LevelEndC", new Menu("title", Color.White, Vector2.Zero, new Vector2(1280, 720)));
            _Menus["LevelEndC"].AddImage("Logo", "CreditsLogo", new Vector2(64, 32));
            _Menus["LevelEndC"].AddButton("Loading...", new Vector2(505, 653), "Main", Next);
            #endregion

            #region Main Menu

            // The home screen. Its four buttons lead to player select, scores, credits and exit.
            // Opening credits or scores only clears First's selected flag, and the collapse
            // callbacks set it back, so First stays enabled under those panels.
            _Menus.Add("First", new Menu("home", Color.White, Vector2.Zero, new Vector2(1280, 720)));
            _Menus["First"].SetMenuScrolling(true);
            _Menus["First"].AddButton("Play", new Vector2(85, 630), "MainMenu", PlayerSelect);
            _Menus["First"].AddButton("Scores", new Vector2(352, 630), "MainMenu", LoadScores);
            _Menus["First"].AddButton("Credits", new Vector2(790, 630), "MainMenu", LoadCredits);
            _Menus["First"].AddButton("Exit", new Vector2(1070, 630), "MainMenu", Exit);
            _Menus["First"].AddReticle("Reticle", new Vector2(85, 630), "MainButton");
            _Menus["First"].AddImage("DVSMedallion", "DVSMedallion", new Vector2(580, 600)); 


            #endregion

            #region Player Selection Menu
            // Starts at (0,-360) and zips to (0,0). Start Game begins disabled and the PressStart
            // prompt invisible, and only SelectionMade changes them.
            _Menus.Add("Select", new Menu("TopBar", Color.White, new Vector2(0, -360), new Vector2(1280, 720)));
            _Menus["Select"].ZipEffects(new Vector2(0, -360), new Vector2(0, 0), 16);
            _Menus["Select"].AddButton("Start Game", new Vector2(-580, 200), "Main", StartGamePlay);
            _Menus["Select"].SetControlDisable("Start Game", true);
            _Menus["Select"].AddImage("PressStart", "PressStart", new Vector2(490, 543)); 
            _Menus["Select"].SetControlFadeProperties("PressStart", 0, 0, 0, false, false, false);
            _Menus["Select"].AddAvatarSelector("PlayerSelectOne", new Vector2(206, 32));
            _Menus["Select"].AddAvatarSelector("PlayerSelectTwo", new Vector2(810, 32)); 
            #endregion

            #region Credits
            // ExpandEffects registers CreditsExpanded and CreditsCollapsed and the logo fade
            // registers LogoFadedIn and LogoFadedOut, so the panel's open and close sequence runs
            // through those methods. The Return button is parked at (-500,-500).
            _Menus.Add("Credits", new Menu("CreditsBackground", Color.Transparent, new Vector2(46, 75), new Vector2(1189, 597)));
            _Menus["Credits"].AddButton("Return", new Vector2(-500, -500), "Main", ReturnCredits);
            _Menus["Credits"].ExpandEffects(new Vector2(10, 10), new Vector2(64, 32), true, CreditsExpanded, CreditsCollapsed);
            _Menus["Credits"].AddImage("Logo", "CreditsLogo", Vector2.Zero);
            _Menus["Credits"].SetControlFadeProperties("Logo", 1, .1f, 0, false, false, false, LogoFadedIn, LogoFadedOut);

            #endregion

            #region High Scores
            // Its three buttons sit off screen and are shown through the image pairs below: each
            // button's two extra callbacks are swap methods that move its plain or Over image into
            // place. The images start at negative x, so nothing shows until movable lets the swaps
            // use on-screen positions.
            _Menus.Add("HighScore", new Menu("CreditsBackground", Color.Transparent, new Vector2(46, 75), new Vector2(1189, 597)));
            _Menus["HighScore"].SetMenuScrolling(true);
            _Menus["HighScore"].AddButton("Return", new Vector2(-500, -500), "Main", ReturnHighScore,swapRO, swapR,true);
            _Menus["HighScore"].AddButton("Next", new Vector2(-650, -500), "Main", IncLevel,swapARO,swapAR,true);
            _Menus["HighScore"].AddButton("Prev", new Vector2(-400, -500), "Main", PrevLevel,swapALO,swapAL,true);
            _Menus["HighScore"].ExpandEffects(new Vector2(10, 10), new Vector2(64, 32), true, HighScoreExpanded, HighScoreCollapsed);
            _Menus["HighScore"].AddImage("Logo", "CreditsLogo", Vector2.Zero);
            _Menus["HighScore"].SetControlFadeProperties("Logo", 1, .1f, 0, false, false, false, LogoFadedIn, LogoFadedOutHighScore);
            _Menus["HighScore"].AddImage("btnAL", "btnAL", new Vector2(-660, 500));
            _Menus["HighScore"].AddImage("btnALO", "btnALO", new Vector2(-660, -500));
            _Menus["HighScore"].AddImage("btnRet", "btnRet", new Vector2(-740, 500));
            _Menus["HighScore"].AddImage("btnRetO", "btnRetO", new Vector2(-500, -500));
            _Menus["HighScore"].AddImage("btnAR", "btnAR", new Vector2(-950, 500));
            _Menus["HighScore"].AddImage("btnARO", "btnARO", new Vector2(-950, -500));
            #endregion

            #region Main
            // Developer menu, reached with F12 from the home screen. Play Game runs StartGame,
            // which starts LevelManager.Levels[3] with player one; both other buttons open the
            // level editor.
            _Menus.Add("Main", new Menu("", Color.White, new Vector2(46, 75), Vector2.Zero));

            _Menus["Main"].AddButton("Play Game", new Vector2(580, 370), "MainMenu", StartGame);
            _Menus["Main"].AddButton("Level Editor", new Vector2(580, 390), "MainMenu", StartLevelEditor);
            _Menus["Main"].AddButton("Amazing Third Option", new Vector2(580, 410), "MainMenu", StartLevelEditor);

            #endregion

            #region Editor
            // Buttons given a null action respond only through the left and right hooks added
            // below, each of which calls into EditorManager.
            _Menus.Add("Editor", new Menu("", Color.WhiteSmoke, new Vector2(480, 60), new Vector2(400, 600)));

            _Menus["Editor"].AddButton("Mode Select:", new Vector2(10, 10), "Main", null);
            _Menus["Editor"].AddButton("Grid:", new Vector2(10, 40), "Main", null);
            _Menus["Editor"].AddButton("Test Level", new Vector2(10, 70), "Main", EditorManager.StartSelectedLevelAtTime);

            _Menus["Editor"].AddLeftActiveFunctionalityToControl("Grid:", EditorManager.decreaseGridSize);
            _Menus["Editor"].AddRightActiveFunctionalityToControl("Grid:", EditorManager.increaseGridSize);

            _Menus["Editor"].AddText("GridSize", "0", new Vector2(100, 40), "Main");

            _Menus["Editor"].AddButton("Save", new Vector2(10, 100), "Main", EditorManager.Save);

            _Menus["Editor"].AddButton("New Level",new Vector2(10,130),"Main",EditorManager.NewLevel);
            _Menus["Editor"].AddButton("Load Level", new Vector2(10, 160), "Main");
            _Menus["Editor"].AddText("CurrentLevel", "0", new Vector2(200, 160), "Main");

            _Menus["Editor"].AddText("Level Name: ", "Level Name: ", new Vector2(10, 190), "Main");
            _Menus["Editor"].AddTextInput("LevelName", new Vector2(200, 190), "Main", EditorManager.SetLevelName);

            _Menus["Editor"].AddLeftActiveFunctionalityToControl("Load Level", EditorManager.decreaseLevelSelect);
            _Menus["Editor"].AddRightActiveFunctionalityToControl("Load Level", EditorManager.increaseLevelSelect);

            _Menus["Editor"].AddLeftActiveFunctionalityToControl("Mode Select:", EditorManager.decreaseModeSelect);
            _Menus["Editor"].AddRightActiveFunctionalityToControl("Mode Select:", EditorManager.increseModeSelect);

            _Menus["Editor"].AddButton("View As ", new Vector2(10,220), "Main", null);
            _Menus["Editor"].AddButton("Change Text Color", new Vector2(10, 250), "Main", EditorManager.ChangeTextColor);
            _Menus["Editor"].AddText("Players", "All Player formats", new Vector2(120, 220), "Main");

            _Menus["Editor"].AddLeftActiveFunctionalityToControl("View As ", EditorManager.DecreasePlayers);
            _Menus["Editor"].AddRightActiveFunctionalityToControl("View As ", EditorManager.IncreasePlayers);
            _Menus["Editor"].AddLeftActiveFunctionalityToControl("Change Text Color", EditorManager.ChangeTextColorDecrease);
            _Menus["Editor"].AddRightActiveFunctionalityToControl("Change Text Color", EditorManager.ChangeTextColor);

            _Menus["Editor"].AddText("Mode", "Spawn", new Vector2(200, 10), "Main");

            _Menus["Editor"].AddButton("Show Grid", new Vector2(10, 280), "Main", EditorManager.ToggleGrid);
            _Menus["Editor"].AddLeftActiveFunctionalityToControl("Show Grid", EditorManager.DecreaseGridColor);
            _Menus["Editor"].AddRightActiveFunctionalityToControl("Show Grid", EditorManager.IncreaseGridColor);

            _Menus["Editor"].AddButton("Exit", new Vector2(150, 560), "Main", ToMainMenu);

            #endregion

            #region Continue

            // Both buttons sit at negative x and are shown through the btnContinue and btnExit
            // images moved by the swap methods. Continue restarts play through StartGamePlay, End
            // returns home through LoadMenu; ActivateContinueMenu is what enables this menu.
            _Menus.Add("Continue", new Menu("", Color.White, new Vector2(46, 75), Vector2.Zero));
            _Menus["Continue"].AddButton("Continue", new Vector2(-580, 370), "MainMenu", StartGamePlay,swapCO,swapC,true);
            _Menus["Continue"].AddButton("End", new Vector2(-580, 390), "MainMenu", LoadMenu,swapEO,swapE,true);
            _Menus["Continue"].AddImage("btnContinue", "btnContinue", new Vector2(-740, 500));
            _Menus["Continue"].AddImage("btnContinueO", "btnContinueO", new Vector2(-500, -500));
            _Menus["Continue"].AddImage("btnExit", "btnExit", new Vector2(-950, 500)); 
            _Menus["Continue"].AddImage("btnExitO", "btnExitO", new Vector2(-950, -500)); 
            _Menus["Continue"].AddText("Mode", "Would you like to continue?", new Vector2(200, 10), "MainMenu");

            #endregion

            #region Pause
            // Toggled by PauseToggle; shows the tutorial image with a press-start prompt.
            _Menus.Add("PauseMenu", new Menu("", Color.White, new Vector2(0, 0), Vector2.Zero));
            _Menus["PauseMenu"].AddImage("Tutorial", "Tutorial", new Vector2(0, 0));
            _Menus["PauseMenu"].AddImage("PressStart", "PressStart", new Vector2(490, 289)); 
            #endregion

            #endregion

            #region Actors
            _Actors.Add("TestGuy", new Actor("pSmoke", "notAdded", new Color(1, 1, 1), ""));
            #endregion

            EditorManager.init();

            // Avatar Select Init
            AvatarSelect.Init();
        }

        #region Menus
        #region Credits & High Scores
        /// <summary>
        /// Runs when the credits panel finishes expanding: the logo starts fading in,
        /// ShowCreditsText is raised, and the shared delay becomes .1 seconds, which Update then
        /// runs down.
        /// </summary>
        public static void CreditsExpanded()
        {
            _Menus["Credits"].SetControlFadeIn("Logo", true);
            _Menus["Credits"].SetControlFadeOut("Logo", false);
            ShowCreditsText = true;
            HighScoresCountDownShow = .1;
        }

        /// <summary>
        /// Runs when the score panel finishes expanding. lnCount goes back to 0, so browsing starts
        /// at Dragonia, matching CurrentLevelName from LoadScores. With the delay at .1 and
        /// ShowHSbtn raised, about a tenth of a second later Update finds the delay at or below 0
        /// and sets movable, letting the swap methods bring the buttons on screen.
        /// </summary>
        public static void HighScoreExpanded()
        {
            lnCount = 0;
            _Menus["HighScore"].SetControlFadeIn("Logo", true);
            _Menus["HighScore"].SetControlFadeOut("Logo", false);
            ShowHSbtn = true;
            HighScoresCountDownShow = .1;
        }
        /// <summary>
        /// Starts the close: the logo fades out, ShowCreditsText drops, and the delay is set to -.1
        /// so Update leaves it alone. The fade-out callback LogoFadedOut and the collapse callback
        /// CreditsCollapsed finish the sequence.
        /// </summary>
        public static void ReturnCredits()
        {
            _Menus["Credits"].SetControlFadeOut("Logo", true);
            _Menus["Credits"].SetControlFadeIn("Logo", false);
            ShowCreditsText = false;

            HighScoresCountDownShow = -.1;

            _audio.PlaySound("Menu_Close", .5f);
        }

        /// <summary>
        /// Clearing ShowHSbtn makes movable false on the next Update, so the swap methods go back
        /// to off-screen positions; ShowHighScoresText stays set until LogoFadedOutHighScore clears
        /// it.
        /// </summary>
        public static void ReturnHighScore()
        {
            _Menus["HighScore"].SetControlFadeOut("Logo", true);
            _Menus["HighScore"].SetControlFadeIn("Logo", false);
            ShowHSbtn = false;

            _audio.PlaySound("Menu_Close", .5f);
        }

        public static void LogoFadedIn()
        {

        }
        public static void LogoFadedOut()
        {
            _Menus["Credits"].selected = false;
        }

        /// <summary>
        /// Also clears ShowHighScoresText and zeroes the delay, which lets the next
        /// ShowMainHighScores or ShowHighScores call add entries again.
        /// </summary>
        public static void LogoFadedOutHighScore()
        {
            _Menus["HighScore"].selected = false;
            HighScoresCountDownShow = 0;
            ShowHighScoresText = false;
        }

        /// <summary>
        /// Deactivates the panel and gives selection back to First, which LoadCredits left enabled.
        /// </summary>
        public static void CreditsCollapsed()
        {
            _Menus["Credits"].Deactivate();
            _Menus["First"].selected = true;
        }

        public static void HighScoreCollapsed()
        {
            _Menus["HighScore"].Deactivate();
            _Menus["First"].selected = true;
        }

        /// <summary>
        /// Puts Return's Over image in place and parks the plain one at (-500,-500). When movable
        /// the Over image goes to (805,500) on screen; otherwise to (-755,500), so a hover before
        /// the panel is ready shows nothing. swapR is the reverse, and the arrow pairs below follow
        /// the same pattern at x 710 and 1000.
        /// </summary>
        public static void swapRO()
        {
            if (movable)
            {
                _Menus["HighScore"].MoveImage("btnRet", new Vector2(-500, -500));
                _Menus["HighScore"].MoveImage("btnRetO", new Vector2(805, 500));
            }
            else
            {
                _Menus["HighScore"].MoveImage("btnRet", new Vector2(-500, -500));
                _Menus["HighScore"].MoveImage("btnRetO", new Vector2(-755, 500));
            }
        }
        public static void swapR()
        {
            if (movable)
            {
                _Menus["HighScore"].MoveImage("btnRetO", new Vector2(-500, -500));
                _Menus["HighScore"].MoveImage("btnRet", new Vector2(805, 500));
            }
            else
            {
                _Menus["HighScore"].MoveImage("btnRetO", new Vector2(-500, -500));
                _Menus["HighScore"].MoveImage("btnRet", new Vector2(-755, 500));
            }
        }

        public static void swapALO()
        {
            if (movable)
            {
                _Menus["HighScore"].MoveImage("btnAL", new Vector2(-660, -500));
                _Menus["HighScore"].MoveImage("btnALO", new Vector2(710, 500));
            }
            else
            {
                _Menus["HighScore"].MoveImage("btnAL", new Vector2(-660, -500));
                _Menus["HighScore"].MoveImage("btnALO", new Vector2(-660, 500));
            }
        }

        public static void swapAL()
        {
            if (movable)
            {
                _Menus["HighScore"].MoveImage("btnAL", new Vector2(710, 500));
                _Menus["HighScore"].MoveImage("btnALO", new Vector2(-660, -500));
            }
            else
            {
                _Menus["HighScore"].MoveImage("btnAL", new Vector2(-660, 500));
                _Menus["HighScore"].MoveImage("btnALO", new Vector2(-660, -500));
            }
        }

        public static void swapARO()
        {
            if (movable)
            {
                _Menus["HighScore"].MoveImage("btnAR", new Vector2(-950, -500));
                _Menus["HighScore"].MoveImage("btnARO", new Vector2(1000, 500));
            }
            else
            {
                _Menus["HighScore"].MoveImage("btnAR", new Vector2(-950, -500));
                _Menus["HighScore"].MoveImage("btnARO", new Vector2(-950, 500));
            }
        }

        public static void swapAR()
        {
            if (movable)
            {
                _Menus["HighScore"].MoveImage("btnAR", new Vector2(1000, 500));
                _Menus["HighScore"].MoveImage("btnARO", new Vector2(-950, -500));
            }
            else
            {
                _Menus["HighScore"].MoveImage("btnAR", new Vector2(-950, 500));
                _Menus["HighScore"].MoveImage("btnARO", new Vector2(-950, -500));
            }
        }
        /// <summary>
        /// Continue-menu version: it acts only while cMovable is set and has no off-screen branch,
        /// so the images go straight to (550,250) for Continue and (550,300) for End.
        /// </summary>
        public static void swapCO()
        {
            if (cMovable)
            {
                _Menus["Continue"].MoveImage("btnContinue", new Vector2(-500, -500));
                _Menus["Continue"].MoveImage("btnContinueO", new Vector2(550, 250));
            }            
        }
        public static void swapC()
        {
            if (cMovable)
            {
                _Menus["Continue"].MoveImage("btnContinueO", new Vector2(-500, -500));
                _Menus["Continue"].MoveImage("btnContinue", new Vector2(550, 250));
            }
           
        }

        public static void swapEO()
        {
            if (cMovable)
            {
                _Menus["Continue"].MoveImage("btnExit", new Vector2(-660, -500));
                _Menus["Continue"].MoveImage("btnExitO", new Vector2(550, 300));
            }
            
        }

        public static void swapE()
        {
            if (cMovable)
            {
                _Menus["Continue"].MoveImage("btnExit", new Vector2(550, 300));
                _Menus["Continue"].MoveImage("btnExitO", new Vector2(-660, -500));
            }
            
        }
        #endregion
        #region Avatar Select

        public static void SelectionMade()
        {
            // Start Game is enabled only when someone has joined and every active avatar has
            // finished its selection. The "press start" prompt fades in and out in step with it.
            if( AvatarSelect.ActiveAvatars == AvatarSelect.SelectionsComplete && AvatarSelect.ActiveAvatars > 0)
            {
                _Menus["Select"].SetControlDisable("Start Game", false);
                _Menus["Select"].SetControlFadeProperties("PressStart",1, .01f, 1, false, true, true);
            }
            else
            {
                _Menus["Select"].SetControlDisable("Start Game", true);
                _Menus["Select"].SetControlFadeProperties("PressStart", 0, 0, 0, false, false, false);
            }
        }
        #endregion
        #region Main
        /// <summary>
        /// Leaves both Main and First and switches State to InEditor, after which Update runs
        /// EditorManager and EntityManager and DrawBackground draws the editor.
        /// </summary>
        public static void StartLevelEditor()
        {
            _Menus["Main"].Deactivate();
            _Menus["First"].Deactivate();

            State = GameState.InEditor;

            _audio.PlaySound("Menu", 1f);

        }
        #endregion
        #region Editor
        /// <summary>
        /// Returns from the editor to the developer Main menu, not to First.
        /// </summary>
        public static void ToMainMenu()
        {
            _Menus["Editor"].Deactivate();

            State = GameState.InMenu;

            _Menus["Main"].Enable();

        }
        #endregion
        #region Level Ending
        /// <summary>
        /// Removes every player's avatar from EntityManager, active or not, and then empties
        /// PlayerAvatars; the Player objects themselves are kept.
        /// </summary>
        public static void endGame()
        {
            //remove each player's avatar
            for (int i = 0; i != Players.Count; i++)
            {
                EntityManager.Remove(Players[i].Avatar);
            }            
            EntityManager.PlayerAvatars.Clear();
        }

        /// <summary>
        /// Steps lnCount forward with wrap-around: with three names it goes 0, 1, 2 and back to 0,
        /// while PrevLevel below goes from 0 to 2. ShowMainHighScores then adds the active players'
        /// entries under the newly picked name, but only while ShowHighScoresText is false.
        /// </summary>
        public static void IncLevel()
        {
            if(lnCount != LevelNames.Count-1)
            {
                lnCount++;
            }
            else
            {
                lnCount = 0;
            }
            ShowMainHighScores();
            _audio.PlaySound("Menu");
        }

        public static void PrevLevel()
        {
            if (lnCount != 0)
            {
                lnCount--;
            }
            else
            {
                lnCount = LevelNames.Count - 1;
            }
            ShowMainHighScores();
            _audio.PlaySound("Menu");
        }

        public static void EndLevel()
        {
            EntityManager.Enemies.Clear();
            EntityManager.Projectiles.Clear();
            EntityManager.EnemyProjectiles.Clear();
            EntityManager.Items.Clear();

            // Clears Active Character and All Level information

            State = GameState.InMenu;
            LevelManager.inProgressLevel = null;
            _audio.StopSong();

            // EndLevel clears enemies, both kinds of projectiles and items; the next level keeps
            // the player avatars. It then records this run's scores before the menus change.
            SaveHighScore = true;
            mainHS = false;

            ShowHighScores();

            // RESET TIMER
            TotalTimeSongHasBeenPlaying = 0;
            // Starts the title music only if it is not already the current song; the one-second
            // song cooldown follows it.
            if(!SongIsPlayingTheme)
            {
                _audio.PlaySong("TitleScreen", true);
                _audio.MusicVolume = .6f;
                SongIsPlayingTheme = true;
                PlayPartOfASongNow(1);
            }

            // lnCount 2 is the last entry in LevelNames, so after it the game returns to the main
            // menu instead of the level-end screen, and the avatars go, as the next game makes its
            // own.
            if (lnCount == 2)
            {
                endGame();
                LoadMenu();
            }
            else
            {
                LoadLevelEnd();
            }            
        }
        #endregion
        #region Main
        /// <summary>
        /// First stays enabled with selected cleared, so the credits panel opens over it and
        /// CreditsCollapsed hands selection back.
        /// </summary>
        public static void LoadCredits()
        {
            _Menus["First"].selected = false;
            State = GameState.InMenu;

            _Menus["Credits"].Enable();

            _audio.PlaySound("Menu_Open", .5f);

        }

        /// <summary>
        /// Records the finished level's name from lnCount, which Next has not advanced yet, before
        /// showing the level-end screen.
        /// </summary>
        public static void LoadLevelEnd()
        {
            CurrentLevelName = LevelNames[lnCount];
            State = GameState.InMenu;

            _Menus["LevelEnd"].Enable();
        }

        #endregion
        #region Level Ending
        /// <summary>
        /// Plays the confirm sound, swaps LevelEnd for LevelEndC and calls Next at once.
        /// PausedTimer 4 locks PauseToggle for the first four seconds of the next level.
        /// </summary>
        public static void Continue()
        {
            _audio.PlaySound("Menu", 1f);

            _Menus["LevelEnd"].Deactivate();
            _Menus["LevelEndC"].Enable();

            PausedTimer = 4;
            Next();
        }

        /// <summary>
        /// Moves the run to the next level. count is incremented before it indexes Levels, and
        /// lnCount only after the level starts, so they stay equal: after the first level count
        /// goes from 0 to 1, Levels[1] is 4, and lnCount becomes 1 for Dragon Space Opera. EndLevel
        /// shows no level-end screen after the third level, so Continue and Next are not reached
        /// from it.
        /// </summary>
        public static void Next()
        {
            _Menus["LevelEndC"].Deactivate();

            // RESET SONG INDICATORS
            SongIsPlayingTheme = false;
            BossBeginPlayed = false;

            ShowHighScoresText = false;

            // RESET TIMER
            TotalTimeSongHasBeenPlaying = 0;
            HighScoresCountDownShow = -.1;

            State = GameState.InPlay;
            count++;
            StartGame(Levels[count]);
            lnCount++;
        }
        #endregion
        #region Main
        /// <summary>
        /// Opens the score panel over First with ShowHighScoresText already raised, so the existing
        /// table shows without new entries and the .9 delay starts running at once.
        /// </summary>
        public static void LoadScores()
        {
            CurrentLevelName = "Dragonia";
            _Menus["First"].selected = false;
            State = GameState.InMenu;
            HighScoresCountDownShow = .9;
            ShowHighScoresText = true;

            _Menus["HighScore"].Enable();

            _audio.PlaySound("Menu_Open", .5f );
        }
        #endregion
       #region Video
        public static void PlayVideo()
        {
            _Menus["First"].Deactivate();
            new VideoManager(_Content, "My Movie", 0, new Vector2(0, 0), new Vector2(300, 200), false);
        }
        #endregion
        #region Menu
        /// <summary>
        /// Home-screen entry point for the start screen, the Continue menu's End button and
        /// EndLevel after the last level. It deactivates both Start and Continue, whichever is
        /// open, and starts a black camera flash.
        /// </summary>
        public static void LoadMenu()
        {
            _Menus["Start"].Deactivate();
            _Menus["Continue"].Deactivate();

            State = GameState.InMenu;

            _Menus["First"].Enable();

            _audio.PlaySound("Menu", 1f);

            Camera.flash(250, Color.Black, true, false);
        }
        #endregion
        #region Player Select
        /// <summary>
        /// Guide.ShowSignIn(2, false) opens the sign-in panel for up to two local profiles, not
        /// limited to online accounts.
        /// </summary>
        public static void PlayerSelect()
        {
            Guide.ShowSignIn(2, false);
            // A player left Active by a test play from the editor holds no slot and may join one.
            foreach (Player p in Players)
                p.Active &= AvatarSelect.Slots.Exists(s => s.assignedPlayerNumber == p.ID);

            _audio.PlaySound("Menu", 1f);

            _Menus["First"].selected = false;

            State = GameState.InMenu;

            _audio.PlaySound("ChainfallIntro", 1f);

            _Menus["Select"].Enable();
        }
        #endregion
        #region Main
        public static void Exit()
        {
            _audio.PlaySound("Menu", 1f);
            reference.Exit();
        }
        #endregion
        #region Player Select Exit
        static int playerCount = 0;
        #endregion
        #region Start Menu
        /// <summary>
        /// Starts a fresh run from player select or the Continue menu. Each active player gets an
        /// avatar through EntityManager.AddPlayer, with ID + 1 as its number, and receives the
        /// newest entry of PlayerAvatars, which relies on AddPlayer appending. Lives go to 9, and
        /// State becomes InPlay only after the level has been started.
        /// </summary>
        public static void StartGamePlay()
        {
            _audio.PlaySound("START_GAME");

            #region Reset Values
            //reset views
            lnCount = 0;
            count = 0;
            SongIsPlayingTheme = false;
            // As in Next: the last game's final score table, left up on the main menu, goes.
            ShowHighScoresText = false;

            //reset avatars
            AvatarSelect.ActiveAvatars = 0;
            // Both avatar counters are zeroed, so on the next visit SelectionMade keeps Start Game
            // disabled until players join again.
            AvatarSelect.SelectionsComplete = 0;
            #endregion

            // A zero GameTime, so the level starts at time zero.
            GameTime g = new GameTime(new TimeSpan(0, 0, 0, 0, 0), new TimeSpan(0, 0, 0, 0, 0));
            for (int i = 0; i < Players.Count; i++)
            {
                if (Players[i].Active)
                {
                    EntityManager.AddPlayer(Players[i].SelectedDragon, Players[i].ID+1);
                    Players[i].GiveAvatar(EntityManager.PlayerAvatars[EntityManager.PlayerAvatars.Count - 1]);
                    Players[i].EquipNewWeapon(0);
                    Players[i].EquipNewWeapon(0);
                    Players[i].isDead = false;
                    Players[i].IsBursting = false;
                    Players[i].lives = 9;
                }
            }
                
            CalculateNewHighScore();

            _Menus["Select"].Deactivate();
            _Menus["First"].Deactivate();
            _Menus["Continue"].Deactivate();

            EntityManager.pause = false;
            // As in Continue: the Start press that began play must not also pause it.
            PausedTimer = 1;
                // count is 0 here, so this starts LevelManager.Levels[2], the level paired with
                // Dragonia.
                LevelManager.StartInProgress(LevelManager.Levels[Levels[count]], g);

            State = GameState.InPlay;
        }

        /// <summary>
        /// Developer quick start from the Main menu: starts LevelManager.Levels[3] with player one
        /// alone through StartInProgressLevel.
        /// </summary>
        public static void StartGame()
        {
            _Menus["Start"].Deactivate();
            GameTime g = new GameTime(new TimeSpan(0, 0, 0, 0, 0), new TimeSpan(0, 0, 0, 0, 0));
            StartInProgressLevel(LevelManager.Levels[3], g);

        }

        /// <summary>
        /// Starts LevelManager.Levels[LevelNumber] without adding players, so the avatars from the
        /// previous level carry over; Next passes the level number taken from Levels.
        /// </summary>
        public static void StartGame(int LevelNumber)
        {
            
            StartLevel(LevelManager.Levels[LevelNumber]);
        }

        /// <summary>
        /// Adds an avatar for every player, active or not, using ID as the number, and starts level
        /// 2 through LevelManager.Start instead of StartInProgress.
        /// </summary>
        public static void StartLevel()
        {
            _Menus["Main"].Deactivate();

            for (int i = 0; i != Players.Count; i++)
            {
                EntityManager.AddPlayer(Players[i].SelectedDragon, Players[i].ID);
            }
            LevelManager.Start(2);

        }
        /// <summary>
        /// Unpauses EntityManager and starts the level at time zero, then switches State to InPlay
        /// so Update runs it from the next frame.
        /// </summary>
        public static void StartLevel(Level level)
        {
            _Menus["Main"].Deactivate();

            EntityManager.pause = false;
            LevelManager.StartInProgress(level, new GameTime(new TimeSpan(0), new TimeSpan(0)));

            State = GameState.InPlay;
        }

        /// <summary>
        /// Unlike EndLevel it also empties PlayerAvatars, so choosing Continue rebuilds them in
        /// StartGamePlay; the Player objects and their scores are left as they are.
        /// </summary>
        public static void ActivateContinueMenu()
        {
            _Menus["Continue"].Enable();
            EntityManager.Enemies.Clear();
            EntityManager.Projectiles.Clear();
            EntityManager.EnemyProjectiles.Clear();
            EntityManager.Items.Clear();
            EntityManager.PlayerAvatars.Clear();
            State = GameState.InMenu;
            LevelManager.inProgressLevel = null;
            _audio.StopSong();

        }
        /// <summary>
        /// Starts the level at the given time with player one on Dragon1, whatever dragon was
        /// chosen before; no other player is added.
        /// </summary>
        public static void StartInProgressLevel(Level level, GameTime time)
        {
            _Menus["Main"].Deactivate();
            _Menus["Editor"].Deactivate();

            Players[0].SelectedDragon = "Dragon1";
            EntityManager.AddPlayer(Players[0].SelectedDragon, 0);

            Players[0].GiveAvatar(EntityManager.PlayerAvatars[EntityManager.PlayerAvatars.Count - 1]);
            // Player one plays it with a new game's lives, and the press that started it must
            // not also pause it.
            Players[0].Active = true;
            Players[0].isDead = false;
            Players[0].lives = 9;
            PausedTimer = 1;

            EntityManager.pause = false;
            LevelManager.StartInProgress(level, time);

            State = GameState.InPlay;
        }

        #endregion
        #region Level Pausing
        /// <summary>
        /// Ignores calls until PausedTimer has run out, so a held button toggles at most once a
        /// second. Each accepted call flips Paused, toggles the PauseMenu in step, and plays the
        /// open sound only when pausing.
        /// </summary>
        static public void PauseToggle()
        {
            if (PausedTimer <= 0)
            {
                PausedTimer = 1;
                Paused = !Paused;

                _Menus["PauseMenu"].ToggleActivation();
                if(Paused)
                    _audio.PlaySound("Menu_Open", .1f);
            }
        }
        #endregion
        #endregion

        #region Manager Wrappers
        #region Update
        /// <summary>
        /// Timers come first: PausedTimer, the control lockout, the panel delay and the song
        /// cooldown all run on ElapsedGameTime in seconds, paused or not. Camera and audio update
        /// every frame, then State picks the branch, and all menus update last, after this frame's
        /// game update.
        /// </summary>
        static public void Update(GameTime gameTime)
        {
            if (PausedTimer > 0)
            {
                PausedTimer -= gameTime.ElapsedGameTime.TotalSeconds;
            }
            if(DisableControls)
            {
                DisableControlTimer -= gameTime.ElapsedGameTime.TotalSeconds;
                if(DisableControlTimer <= 0)
                {
                    DisableControlTimer = 5;
                    DisableControls = false;
                }

            }

            // Recomputed each frame, so clearing ShowHSbtn or raising the delay above 0 takes the
            // buttons off screen on the next swap.
            if(ShowHSbtn && HighScoresCountDownShow <= 0)
            {
                movable = true;
            }
            else
            {
                movable = false;
            }

            if (ShowHighScoresText || ShowCreditsText)
            {
                if (HighScoresCountDownShow > 0)
                {
                    HighScoresCountDownShow -= gameTime.ElapsedGameTime.TotalSeconds;
                }

            }

            if(SongCoolDownBool)
            {
                // SongIsRead is set true on every frame after the countdown ends, for as long as
                // SongCoolDownBool stays set.
                if(SongCooldownCheck>0)
                {
                    SongCooldownCheck -= gameTime.ElapsedGameTime.TotalSeconds;
                }
                else
                {
                    SongIsRead = true;
                }
            }

            Camera.Update(gameTime);

            _audio.Update(gameTime);

            switch (State)
            {
                case GameState.InPlay:
                    int playerCt = 0;
                    int lifeLess = 0;
                    for(int i = 0; i != Players.Count; i++)
                    {
                        // A dropped controller on an active player forces a pause: PausedTimer -1
                        // gets past the once-a-second guard in PauseToggle, and the !Paused test
                        // keeps the next frame from toggling it back off.
                        if(! Players[i].controller.IsConnected() && !Paused && Players[i].Active )
                        {
                            PausedTimer = -1;
                            PauseToggle();
                        }

                        if(Players[i].Active)
                        {
                            playerCt++;
                        }
                        // If State has left InPlay during this loop, the remaining players get
                        // UpdateDead instead.
                        if (!Players[i].isDead && State != GameState.InMenu)
                        {
                            Players[i].Update(gameTime);
                        }

                        else
                            Players[i].UpdateDead(gameTime);
                        // Only active players with exactly 0 lives count: two active players with
                        // 0 and 3 lives give lifeLess 1 and playerCt 2, so play goes on.
                        if(Players[i].lives == 0 && Players[i].Active)
                            lifeLess++;
                             
                    }
                    
                    // When every active player is out of lives the level end begins.
                    if(lifeLess == playerCt)
                    {
                        // With no active players both counts are 0, so this also fires; it is
                        // called again on every frame the condition holds.
                        GotoContinue();
                    }

                    if (!Paused)
                    {
                        LevelManager.Update(gameTime);
                        EntityManager.Update(gameTime);
                        TotalTimeSongHasBeenPlaying += gameTime.ElapsedGameTime.TotalSeconds;
                    }

                    #region Enable 60 seconds of songs before returning to menu
                    // Each window is one second wide, so the flag is raised on about a second of
                    // frames, and DisableControlTimer keeps it up for 5 seconds from the first of
                    // them. The test matches the level by name, so these strings must equal the
                    // entries in LevelNames.
                    if (LevelNames[lnCount] == "Dragonia" && TotalTimeSongHasBeenPlaying > 180 && TotalTimeSongHasBeenPlaying < 181)
                    {
                       DisableControls = true;
                    }
                    if (LevelNames[lnCount] == "Dragon Space Opera" && TotalTimeSongHasBeenPlaying > 270 && TotalTimeSongHasBeenPlaying < 271)
                    {
                        DisableControls = true;

                    }
                    if (LevelNames[lnCount] == "Mothership" && TotalTimeSongHasBeenPlaying > 180 && TotalTimeSongHasBeenPlaying < 181)
                    {
                        DisableControls = true;
                    }
                    #endregion
                    break;
                case GameState.InEditor:
                    // In the editor EntityManager updates with no Paused check.
                    EditorManager.Update(gameTime);
                    EntityManager.Update(gameTime);
                    break;
                case GameState.InMenu:
                    // In menus only the controllers update, so gameplay stays frozen behind the
                    // menu; SongIsPlayingTheme keeps the title theme from restarting each frame.
                    for(int i = 0; i != Players.Count; i++)
                    {
                        Players[i].controller.Update(gameTime);
                    }

                    
                    if (!SongIsPlayingTheme)
                    {
                        _audio.PlaySong("TitleScreen", true);
                        _audio.MusicVolume = .6f;
                        SongIsPlayingTheme = true;
                    }

                    break;
            }
            _Keyboard.Update();
            // Works only while First is active; from Main the level editor and the quick start are
            // reachable.
            if (_Keyboard.KeyPress(Keys.F12) && _Menus["First"].Active)
            {
                _Menus["First"].Deactivate();
                _Menus["Main"].Enable();
            }

            // Every menu updates, active or not, after the state branch above.
            foreach (Menu m in _Menus.Values)
                m.Update(gameTime);
        }

        /// <summary>
        /// Hands off to LevelManager.InitiateEnd; it enables no menu itself.
        /// </summary>
        public static void GotoContinue()
        {
            LevelManager.InitiateEnd();
        }
        #endregion
        #region Compiled Player Info
        public static void GetUIInfo()
        {
        }
        #endregion
        #region Draws
        /// <summary>
        /// Immediate mode sends each draw as it is made, so the callee's call order is the layer
        /// order. Nothing is drawn in this pass while InMenu; the menus appear in DrawRest.
        /// </summary>
        static public void DrawBackground(GameTime gameTime)
        {
            _SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            switch (State)
            {
                case GameState.InPlay:
                    LevelManager.Draw(gameTime);
                    break;
                case GameState.InEditor:
                    EditorManager.Draw(gameTime);
                    break;

            }
            _SpriteBatch.End();
        }

        static public void DrawShadows(GameTime gameTime)
        {
            _SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            EntityManager.Draw(gameTime);
            _SpriteBatch.End();
        }

        /// <summary>
        /// The second batch uses Deferred sorting, which keeps call order, so the blank-out overlay
        /// lies under the menus and the camera flash over everything. NonPremultiplied blending
        /// treats the overlay colour's alpha as straight alpha.
        /// </summary>
        static public void DrawRest(GameTime gameTime)
        {
            _SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            EntityManager.Draw(gameTime);
            _SpriteBatch.End();

            _SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            if(LevelManager.InitiateBlankOut)
            {
                // Opacity grows with UntilLevelBlankOut: 1500 gives (int)(255 * 0.5) = 127, and
                // 3000 gives fully opaque 255.
                int alpha = (int)(255f * (LevelManager.UntilLevelBlankOut / 3000f));
                DrawRectangle(gameTime, Vector2.Zero, new Vector2(1280, 720), new Color(0, 0, 0, alpha));
            }
            foreach (Menu m in _Menus.Values)
            {
                m.Draw(gameTime);
            }

            Camera.DrawFlash(gameTime);
            _SpriteBatch.End();
        }
        #endregion
        #region Misc Check Stuffs
        /// <summary>
        /// Stretches the 1 by 1 Rectangle sprite to size and tints it with color; it must run
        /// inside an open SpriteBatch, as in DrawRest.
        /// </summary>
        public static void DrawRectangle(GameTime gameTime, Vector2 pos, Vector2 size, Color color)
        {
            _Sprites["Rectangle"].Draw(gameTime, pos, SpriteEffects.None, 1f, color, 0, 1, size);
        }

         /// <summary>
         /// Counts every player, active or not, so any player not flagged dead keeps the result
         /// false. IsDead is only set to true in this class, so once set the method keeps returning
         /// true until other code clears the field.
         /// </summary>
         static public bool AllDead()
        {
            int num = 0;
            foreach (Player p in Players)
            {
                if (p.isDead == true)
                {
                    num++;
                }
            }
            if (num == Players.Count)
            {
                IsDead = true;
            }

            return IsDead;
        }

        #endregion
        #endregion
    }
}
