/*
 * Runs the game's main loop on XNA. It sets up a 1280x720 window, registers the particle systems,
 * an EasyStorage save device and gamer services as components, and hands content, sprite batch and
 * particle systems to the static GameManager. Update handles high-score saving and the one-time
 * load, then advances GameManager and collisions once sprites exist, and plays a start-up video.
 * Draw shows that video until it is done, then draws background, shadows, the rest of the scene,
 * the HUD and the end-of-level score or credits page. High-score counters, save state and FPS
 * counters are static and persist across frames.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using EasyStorage;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace DvS
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Second sprite batch, created in LoadContent on the same device and exposed publicly;
        /// nothing in this class draws with it.
        /// </summary>
        public SpriteBatch SpriteBatch_Particles;
        /// <summary>
        /// Scratch position reused for every text row on the high-score and credits pages, so those
        /// loops set X and Y on it instead of creating a vector per call.
        /// </summary>
        private Vector2 m_tempVectorUI = new Vector2();
        /// <summary>
        /// Zero origin passed to DrawString, so each string is placed by its top-left corner.
        /// </summary>
        private Vector2 m_EmptyVector2 = new Vector2();
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private SpriteFont font;
        private double timer;
        private IAsyncSaveDevice saveDevice;
        private Microsoft.Xna.Framework.Input.GamePadState gps;
        private Microsoft.Xna.Framework.Input.GamePadState gpsPrev;
        private Microsoft.Xna.Framework.Input.KeyboardState ks;
        private Microsoft.Xna.Framework.Input.KeyboardState ksPrev;
        private SpriteFont debugFont;
        /// <summary>
        /// Shadow opacity out of 255, set to 40 in LoadContent and baked into shadowColor.
        /// </summary>
        private byte shadowAlpha;
        private Color shadowColor;

        #region PARTICLE SYSTEM WIZARDRY
        Fireball_Explosion_ParticleSystem fireball_Explosion_ParticleSystem;
        Fireball_Smoke_ParticleSystem fireball_Smoke_ParticleSystem;
        Flamethrower_ParticleSystem flamethrower_ParticleSystem;
        AcidShield_ParticleSystem acid_Shield_ParticleSystem;
        DiskShot_ParticleSystem disk_Shot_ParticleSystem;
        ChargeFireOnce_ParticleSystem chargeFireOnce_ParticleSystem;
        FireExplosion_ParticleSystem fireExplosion_ParticleSystem;
        SmokeExplosion_ParticleSystem smokeExplosion_ParticleSystem;
        Meteor_ParticleSystem meteor_ParticleSystem;
        MeteorSmoke_ParticleSystem meteorSmoke_ParticleSystem;
        Tandem_ParticleSystem tandem_ParticleSystem;
        EnemyExplosion_ParticleSystem enemyExplosion_ParticleSystem;
        EnemySmoke_ParticleSystem enemySmoke_ParticleSystem;
        AcidSplash_ParticleSystem acidSplash_ParticleSystem;
        DeathCloud_ParticleSystem deathCloud_ParticleSystem;
        EnemyPlasma_ParticleSystem enemyPlasma_ParticleSystem;
        LightningBall_ParticleSystem lightningBall_ParticleSystem;
        #endregion

        /// <summary>
        /// Copied from the preferred back buffer size in LoadContent.
        /// </summary>
        private int screenHeight;
        private int screenWidth;
        /// <summary>
        /// Becomes true once the start-up video has been stopped; until then Draw shows only the
        /// video and skips the game scene.
        /// </summary>
        private bool hasPlayed;
        /// <summary>
        /// Frames drawn since total was last reset; Draw turns it into sFPS about once a second.
        /// </summary>
        private static int fps = 0;
        private static float total = 0;
        /// <summary>
        /// Rows written so far in the gamertag column, capped at ten; reset to 0 after each column
        /// is drawn.
        /// </summary>
        private static int HighScoreWrittenGamertag= 0;
        /// <summary>
        /// Same as the gamertag counter, but for the score column.
        /// </summary>
        private static int HighScoreWrittenScore = 0;
        private static string sFPS = "";
        /// <summary>
        /// Set when a save starts; while true, no new save begins until SavingTime has counted down
        /// from 5 seconds of game time.
        /// </summary>
        private static bool isSavingRightNow = false;
        private static double SavingTime = 5;


        /// <summary>
        /// Maths.Initialize runs before anything else; the preferred settings ask for a 1280x720
        /// windowed back buffer synced to vertical retrace, and they are applied when the device is
        /// created.
        /// </summary>
        public Game1(){
            Maths.Initialize();
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // GameManager gets the device manager first, so the settings below, made through it,
            // configure this game's own device.
            GameManager._Graphics = graphics;
            // Off: with no multisampled GL visual (as under Xvfb) the graphics device cannot be created.
            GameManager._Graphics.PreferMultiSampling = false;
            GameManager._Graphics.IsFullScreen = false;
            GameManager._Graphics.PreferredBackBufferHeight = 720;
            GameManager._Graphics.PreferredBackBufferWidth = 1280;
            GameManager._Graphics.SynchronizeWithVerticalRetrace = true;

            #region PARTICLE SYSTEM WIZARDRY
            // Every particle system goes through the same three steps: it is built with this game
            // and a size argument, added to Components so the framework runs it with the game's
            // own Update and Draw, and stored on GameManager so gameplay code can reach it.
            fireball_Explosion_ParticleSystem = new Fireball_Explosion_ParticleSystem(this, 240);
            Components.Add(fireball_Explosion_ParticleSystem);
            GameManager.Fireball_Explosion_ParticleSystem = fireball_Explosion_ParticleSystem;

            fireball_Smoke_ParticleSystem = new Fireball_Smoke_ParticleSystem(this, 240);
            Components.Add(fireball_Smoke_ParticleSystem);
            GameManager.Fireball_Smoke_ParticleSystem = fireball_Smoke_ParticleSystem;

            flamethrower_ParticleSystem = new Flamethrower_ParticleSystem(this, 100);
            Components.Add(flamethrower_ParticleSystem);
            GameManager.Flamethrower_ParticleSystem = flamethrower_ParticleSystem;

            acid_Shield_ParticleSystem = new AcidShield_ParticleSystem(this, 40);
            Components.Add(acid_Shield_ParticleSystem);
            GameManager.AcidShield_ParticleSystem = acid_Shield_ParticleSystem;

            disk_Shot_ParticleSystem = new DiskShot_ParticleSystem(this, 40);
            Components.Add(disk_Shot_ParticleSystem);
            GameManager.DiskShot_ParticleSystem = disk_Shot_ParticleSystem;

            fireExplosion_ParticleSystem = new FireExplosion_ParticleSystem(this, 200);
            Components.Add(fireExplosion_ParticleSystem);
            GameManager.FireExplosion_ParticleSystem = fireExplosion_ParticleSystem;

            smokeExplosion_ParticleSystem = new SmokeExplosion_ParticleSystem(this, 200);
            Components.Add(smokeExplosion_ParticleSystem);
            GameManager.SmokeExplosion_ParticleSystem = smokeExplosion_ParticleSystem;

            chargeFireOnce_ParticleSystem = new ChargeFireOnce_ParticleSystem(this, 30);
            Components.Add(chargeFireOnce_ParticleSystem);
            GameManager.ChargeFireOnce_ParticleSystem = chargeFireOnce_ParticleSystem;

            meteorSmoke_ParticleSystem = new MeteorSmoke_ParticleSystem(this, 200);
            Components.Add(meteorSmoke_ParticleSystem);
            GameManager.MeteorSmoke_ParticleSystem = meteorSmoke_ParticleSystem;

            meteor_ParticleSystem = new Meteor_ParticleSystem(this, 200);
            Components.Add(meteor_ParticleSystem);
            GameManager.Meteor_ParticleSystem = meteor_ParticleSystem;

            tandem_ParticleSystem = new Tandem_ParticleSystem(this, 500);
            Components.Add(tandem_ParticleSystem);
            GameManager.Tandem_ParticleSystem = tandem_ParticleSystem;

            enemyExplosion_ParticleSystem = new EnemyExplosion_ParticleSystem(this, 100);
            Components.Add(enemyExplosion_ParticleSystem);
            GameManager.EnemyExplosion_ParticleSystem = enemyExplosion_ParticleSystem;

            enemySmoke_ParticleSystem = new EnemySmoke_ParticleSystem(this, 100);
            Components.Add(enemySmoke_ParticleSystem);
            GameManager.EnemySmoke_ParticleSystem = enemySmoke_ParticleSystem;

            acidSplash_ParticleSystem = new AcidSplash_ParticleSystem(this, 40);
            Components.Add(acidSplash_ParticleSystem);
            GameManager.AcidSplash_ParticleSystem = acidSplash_ParticleSystem;

            deathCloud_ParticleSystem = new DeathCloud_ParticleSystem(this, 40);
            Components.Add(deathCloud_ParticleSystem);
            GameManager.DeathCloud_ParticleSystem = deathCloud_ParticleSystem;

            enemyPlasma_ParticleSystem = new EnemyPlasma_ParticleSystem(this, 100);
            Components.Add(enemyPlasma_ParticleSystem);
            GameManager.EnemyPlasma_ParticleSystem = enemyPlasma_ParticleSystem;

            lightningBall_ParticleSystem = new LightningBall_ParticleSystem(this, 200);
            Components.Add(lightningBall_ParticleSystem);
            GameManager.LightningBall_ParticleSystem = lightningBall_ParticleSystem;

            #endregion
        }

        /// <summary>
        /// Registers the save device and gamer services before base.Initialize, which initializes
        /// all components and then calls LoadContent.
        /// </summary>
        protected override void Initialize(){
            // Languages the storage library may use for its own prompts.
            EasyStorageSettings.SetSupportedLanguages(Language.English, Language.Spanish);
            SharedSaveDevice customSaveDevice = new SharedSaveDevice();
            Components.Add(customSaveDevice);

            // Kept through its interface; Update checks IsBusy and IsReady on it before a save and
            // calls LoadAsync on it.
            saveDevice = customSaveDevice;

            // A cancelled selection and a disconnect both answer with Force, so the player is
            // prompted for a device again instead of playing on without one.
            customSaveDevice.DeviceSelectorCanceled += (s, e) =>
            {
                e.Response = SaveDeviceEventResponse.Force;
            };

            customSaveDevice.DeviceDisconnected += (s, e) =>
            {
                e.Response = SaveDeviceEventResponse.Force;
            };

            // Asks the player to pick a storage device; the save path in Update writes only when
            // the device reports ready.
            customSaveDevice.PromptForDevice();
            var gamerServices = new GamerServicesComponent(this);
            Components.Add(gamerServices);
            base.Initialize();
        }

        /// <summary>
        /// GameManager gets Content before its own LoadContent runs. It receives the sprite batch
        /// only after that call, and InitGame runs once the batch and fonts exist.
        /// </summary>
        protected override void LoadContent(){
            GraphicsDevice.BlendState = BlendState.AlphaBlend;
            GraphicsDevice.PresentationParameters.BackBufferFormat = SurfaceFormat.Color;
            GameManager._Content = Content;
            GameManager.LoadContent(this);
            // With the constructor's settings these are 720 and 1280.
            screenHeight = graphics.PreferredBackBufferHeight;
            screenWidth = graphics.PreferredBackBufferWidth;
            spriteBatch = new SpriteBatch(GraphicsDevice);
            GameManager._SpriteBatch = spriteBatch;
            font = Content.Load<SpriteFont>("myFont");
            debugFont = Content.Load<SpriteFont>("DebugFont");
            shadowAlpha = 40;
            // Black at alpha 40, about 16% opacity (40/255 ≈ 0.157), passed to DrawShadows every
            // frame.
            shadowColor = new Color(0, 0, 0, (int)shadowAlpha);
            SpriteBatch_Particles = new SpriteBatch(graphics.GraphicsDevice);

            //Load the video and the VideoPlayer
            video = Content.Load<Microsoft.Xna.Framework.Media.Video>("logoGPS");
            // Update starts and stops this player, and Draw reads its frames.
            player = new Microsoft.Xna.Framework.Media.VideoPlayer();

            // InitGame runs after content and the sprite batch are ready; GameManager.reference is
            // set to this game afterwards.
            GameManager.InitGame();
            GameManager.reference = this;
        }

        protected override void UnloadContent(){}

        /// <summary>
        /// Losing focus during unpaused play pauses the game, with PausedTimer set to -1 just
        /// before the toggle. In any other state nothing changes, so a paused game stays paused.
        /// </summary>
        protected override void OnDeactivated(object sender, EventArgs args){
            if (GameManager.State == GameState.InPlay && GameManager.Paused == false){
                GameManager.PausedTimer = -1;
                GameManager.PauseToggle();
            }
            base.OnDeactivated(sender, args);
        }

        /// <summary>
        /// Order per frame: the save cooldown, any pending save, any pending load, then the game
        /// update, collisions and components, then the intro video.
        /// </summary>
        protected override void Update(GameTime gameTime){
            // Counts down the five-second save window with frame time. For example, at 60 updates
            // a second of 1/60 s each, it closes after about 300 updates and goes back to 5 for
            // the next save.
            if (isSavingRightNow){
                if (SavingTime > 0)
                    SavingTime -= gameTime.ElapsedGameTime.TotalSeconds;
                if (SavingTime <= 0){
                    isSavingRightNow = false;
                    SavingTime = 5;
                }
            }
            // A save request is taken only when the device is idle and no save window is open. The
            // request flag is cleared and the window opened even when the device is not ready, and
            // then nothing is written for that request.
            if (GameManager.SaveHighScore == true && saveDevice.IsBusy == false && isSavingRightNow == false){
                GameManager.SaveHighScore = false;
                isSavingRightNow = true;
                if (saveDevice.IsReady){
                    // Copies each in-game entry into a serializable HIGHSCORE and writes the list
                    // as one HIGHSCORES XML document into the stream opened by the save device.
                    saveDevice.SaveAsync("DragonsVsSpaceships", "HighScores.xml", stream =>{
                        HIGHSCORES SaveHighScores = new HIGHSCORES();
                        List<HIGHSCORE> Scores = new List<HIGHSCORE>();
                        // Every entry is copied, so each level's page keeps its rows when read back;
                        // Draw's sort waits for the copy.
                        lock (GameManager._ListOfHighScores)
                        for (int i = 0; i != GameManager._ListOfHighScores.Count; i++){
                            HIGHSCORE tempScore = new HIGHSCORE();
                            tempScore.GamerTag = GameManager._ListOfHighScores[i].GamerTag;
                            tempScore.LevelName = GameManager._ListOfHighScores[i].LevelName;
                            tempScore.Score = GameManager._ListOfHighScores[i].Score;
                            Scores.Add(tempScore);
                        }
                        SaveHighScores.ListHighScores = Scores;
                        XmlSerializer serializer = new XmlSerializer(typeof(HIGHSCORES));
                        serializer.Serialize(stream, SaveHighScores);
                    });
                }
            }
            // The saved table is read once, at start, in place of the shipped one.
            if (GameManager.LoadHighScore == true){
                GameManager.LoadHighScore = false;
                // LoadAsync is called without checking IsReady. The callback parses the file with
                // an empty default namespace and builds a fresh list.
                saveDevice.LoadAsync("DragonsVsSpaceships", "HighScores.xml", stream =>{
                    List<HighScores> loadlist = new List<HighScores>();
                    HIGHSCORES LoadHighScores = new HIGHSCORES();
                    XmlSerializer serializer = new XmlSerializer(typeof(HIGHSCORES), "");
                    StreamReader read = new StreamReader(stream);
                    // Files under 50 bytes are not deserialized, and the shipped table stays.
                    if (stream.Length >= 50){

                        LoadHighScores = (HIGHSCORES)serializer.Deserialize(read);
                        for (int i = 0; i != LoadHighScores.ListHighScores.Count; i++){
                            // Each stored entry is turned back into a HighScores object, the type
                            // the game's list holds.
                            HighScores tempscore = new HighScores();
                            tempscore.GamerTag = LoadHighScores.ListHighScores[i].GamerTag;
                            tempscore.LevelName = LoadHighScores.ListHighScores[i].LevelName;
                            tempscore.Score = LoadHighScores.ListHighScores[i].Score;
                            loadlist.Add(tempscore);
                        }
                        // Replaces the whole list reference instead of filling the old list; code
                        // still holding the previous list object keeps its old contents.
                        GameManager._ListOfHighScores = loadlist;
                    }
                });
            }
            // Until GameManager has sprites, nothing else in this block runs. That covers the game
            // update, collisions and every registered component, particle systems and save device
            // included.
            if (GameManager._Sprites != null){
                GameManager.Update(gameTime);
                // Collisions are skipped while paused, but GameManager.Update still runs then.
                if (GameManager.Paused == false)
                    CollisionHandler.CheckCollision(gameTime);
                base.Update(gameTime);
            }
            // Update our timer
            timer += gameTime.ElapsedGameTime.TotalSeconds;

            // Play the video at start-up, but only once
            if(player.State == Microsoft.Xna.Framework.Media.MediaState.Stopped && hasPlayed == false)
            {
                //Play the video, don't loop it
                player.IsLooped = false;
                // Play is issued on each update that finds the player stopped, and the cut-off
                // below is checked only on such an update. So the intro ends at the first stopped
                // state after more than 4 seconds, and a clip that stops sooner is started again.
                player.Play(video);

                // After this much time has passed
                if ( timer > 4 )
                {
                    //Stop it and set hasPlayed to true so we don't play it again
                    player.Stop();
                    // Once set, Update never restarts the video, and Draw switches to the game
                    // scene.
                    hasPlayed = true;
                    // Cleared together with hasPlayed, so GameManager sees the flag drop only when
                    // the intro ends.
                    GameManager.SongIsPlayingTheme = false;
                }
            }
        }

        /// <summary>
        /// Builds a solid texture by filling a width*height array with one colour made from colori,
        /// whose components run 0 to 1. For example, 4 by 2 gives an 8-entry array uploaded by
        /// SetData.
        /// </summary>
        private static Texture2D CreateRectangle(int width, int height, Vector4 colori, GraphicsDevice graphics){
            Texture2D rectangle = new Texture2D(graphics, width, height);
            Color[] data = new Color[width * height];
            for (int i = 0; i < data.Length; ++i)
                data[i] = new Color(colori);
            rectangle.SetData(data);
            return rectangle;
        }

        //Sorts the highscore list and draws the top scores of the current level to the screen.
        //Only the scores made in the current level are shown.
        private void DrawHighScoresAfterLevelIsDone(GameTime gameTime){
            // Draws at most one of three pages, and only after HighScoresCountDownShow has reached
            // zero: a score table with a two-line heading for one level name, a table with a
            // one-line heading for any other level, or the credits.
            Color rowColor = new Color(234, 234, 234);
            // The sort uses the elements' own comparison, and the sorted order decides which ten
            // rows of this level appear, in what order.
            lock (GameManager._ListOfHighScores)
                GameManager._ListOfHighScores.Sort();
            // This level gets its heading split over two lines. Here the loops stop after ten
            // matching entries or at the end of the list.
            if (GameManager.ShowHighScoresText == true && GameManager.HighScoresCountDownShow <= 0 && GameManager.LevelNames[GameManager.lnCount] == "Dragon Space Opera")
            {
                spriteBatch.DrawString(font, "Top Scores for", new Vector2(820, 137), Color.Orange, 0, m_EmptyVector2,
                                       1.4f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "" + GameManager.LevelNames[GameManager.lnCount], new Vector2(780, 167), Color.Orange, 0, m_EmptyVector2,
                                       1.4f, SpriteEffects.None, 0);
                // Rows sit 35 below this base, so the first is at y 235 and the tenth at 200 +
                // 10*35 = 550. Names go at x 780 and scores at x 1050, in two separate passes over
                // the same sorted list.
                int height = 200;
                for (int i = 0; i != GameManager._ListOfHighScores.Count && HighScoreWrittenGamertag != 10; i++)
                {
                    m_tempVectorUI.X = 780;
                    if (GameManager._ListOfHighScores[i].LevelName == GameManager.LevelNames[GameManager.lnCount])
                    {
                        if (HighScoreWrittenGamertag != 10)
                        {
                            HighScoreWrittenGamertag += 1;
                            height += 35;
                            m_tempVectorUI.Y = height;
                            spriteBatch.DrawString(font, "" + GameManager._ListOfHighScores[i].GamerTag, m_tempVectorUI, rowColor, 0, m_EmptyVector2,
                                                   0.8f, SpriteEffects.None, 0);
                        }
                    }
                }
                // The counters are static, so each must go back to 0 after its column; otherwise
                // it would stay at its count into the next frame, and a column that reached ten
                // would draw nothing.
                HighScoreWrittenGamertag = 0;

                height = 200;
                for (int i = 0; i != GameManager._ListOfHighScores.Count && HighScoreWrittenScore != 10; i++)
                {

                    m_tempVectorUI.X = 1050;
                    if (GameManager._ListOfHighScores[i].LevelName == GameManager.LevelNames[GameManager.lnCount])
                    {
                        if (HighScoreWrittenScore != 10)
                        {
                            HighScoreWrittenScore += 1;
                            height += 35;
                            m_tempVectorUI.Y = height;
                            spriteBatch.DrawString(font, "" + GameManager._ListOfHighScores[i].Score, m_tempVectorUI, rowColor, 0,
                                                   m_EmptyVector2, 0.8f, SpriteEffects.None, 0);
                        }
                    }
                }
                HighScoreWrittenScore = 0;
            }
            else if (GameManager.ShowHighScoresText == true && GameManager.HighScoresCountDownShow <= 0){
                spriteBatch.DrawString(font, "Top Scores for " + GameManager.LevelNames[GameManager.lnCount], new Vector2(750, 167),
                                       Color.Orange, 0, m_EmptyVector2, 1.4f, SpriteEffects.None, 0);
                 // Same layout as above, but the ten-row limit is kept by a break inside the
                 // matching branch. For example, a list with three entries for this level draws
                 // rows at y 235, 270 and 305 in each column.
                 int height = 200;
                 for (int i = 0; i != GameManager._ListOfHighScores.Count; i++){
                     m_tempVectorUI.X = 780;
                     if (GameManager._ListOfHighScores[i].LevelName == GameManager.LevelNames[GameManager.lnCount]){
                         if (HighScoreWrittenGamertag != 10){
                             HighScoreWrittenGamertag += 1;
                             height += 35;
                             m_tempVectorUI.Y = height;

                             spriteBatch.DrawString(font, "" + GameManager._ListOfHighScores[i].GamerTag, m_tempVectorUI, rowColor, 0, m_EmptyVector2, 0.8f,
                                                    SpriteEffects.None, 0);
                         }
                        if (HighScoreWrittenGamertag == 10)
                            break;
                    }
                 }
                // Reset before the score pass for the same reason as in the first table.
                HighScoreWrittenGamertag = 0;    
                height = 200;
                for (int i = 0; i != GameManager._ListOfHighScores.Count; i++){
                    m_tempVectorUI.X = 1050;

                    if (GameManager._ListOfHighScores[i].LevelName == GameManager.LevelNames[GameManager.lnCount]){
                        if (HighScoreWrittenScore != 10){
                            HighScoreWrittenScore += 1;
                            height += 35;
                            m_tempVectorUI.Y = height;

                            spriteBatch.DrawString(font, "" + GameManager._ListOfHighScores[i].Score, m_tempVectorUI, rowColor, 0, m_EmptyVector2, 0.8f,
                                                   SpriteEffects.None, 0);
                        }
                        if (HighScoreWrittenScore == 10)
                            break;
                    }
                }
                HighScoreWrittenScore = 0; 
             }
            else if (GameManager.ShowCreditsText == true && GameManager.HighScoresCountDownShow <= 0){
                // Credits page at x 790: headings in OrangeRed and entries in Orange, 20 pixels
                // apart within a group, with a larger gap before each new heading.
                m_tempVectorUI.X = 790;
                m_tempVectorUI.Y = 150;
                spriteBatch.DrawString(font, "Project Manager", m_tempVectorUI, Color.OrangeRed, 0, m_EmptyVector2, 0.8f,
                                       SpriteEffects.None, 0);

                m_tempVectorUI.Y = 170;
                spriteBatch.DrawString(font, "Alex Morgan", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f,
                                       SpriteEffects.None, 0);

                m_tempVectorUI.Y = 220;
                spriteBatch.DrawString(font, "Programmers", m_tempVectorUI, Color.OrangeRed, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 240;
                spriteBatch.DrawString(font, "Sam Ellison", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 260;
                spriteBatch.DrawString(font, "Jordan Hale", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 280;
                spriteBatch.DrawString(font, "Robin Carter", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 300;
                spriteBatch.DrawString(font, "Casey Porter", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 360;
                spriteBatch.DrawString(font, "Art", m_tempVectorUI, Color.OrangeRed, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 380;
                spriteBatch.DrawString(font, "Dana Whitfield", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 400;
                spriteBatch.DrawString(font, "Tom Ellison", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 460;
                spriteBatch.DrawString(font, "Music and Sound Effects", m_tempVectorUI, Color.OrangeRed, 0, m_EmptyVector2, 0.8f,
                                       SpriteEffects.None, 0);

                m_tempVectorUI.Y = 480;
                spriteBatch.DrawString(font, "Lee Randall", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);

                m_tempVectorUI.Y = 500;
                spriteBatch.DrawString(font, "Pat Holloway", m_tempVectorUI, Color.Orange, 0, m_EmptyVector2, 0.8f, SpriteEffects.None, 0);
            }
        }

        /// <summary>
        /// Draws the HUD only during unpaused play, one block per active player, shifted 928 pixels
        /// per player index. Player 0 sits at x 130 and player 1 at 1058.
        /// </summary>
        private void DrawText(GameTime gameTime){
            if (GameManager.State == GameState.InPlay && GameManager.Paused == false){
                for (int i = 0; i < GameManager.Players.Count; i++) {
                    //Calculate HUD positions for the players
                    if (GameManager.Players[i].Active) {
                        // The two selected breaths are OR-ed into one key for the Weapons lookup.
                        // A cooldown of exactly zero shows the gold hub, and any other value shows
                        // the blue one.
                        BreathType breath = GameManager.Players[i].SelectedBreaths[0] | GameManager.Players[i].SelectedBreaths[1];
                        if (GameManager.Players[i].Weapons[breath].Cooldown == 0){
                            GameManager._Sprites["hubGold"].Draw(gameTime, new Vector2(130 + i * 928, 555)); //928
                        }
                        else{
                            GameManager._Sprites["hubBlue"].Draw(gameTime, new Vector2(130 + i * 928, 555));
                        }
                        // Both icon names start as fire, so a breath outside the three listed
                        // cases shows the fire icon.
                        string spriteName1 = "pu_Fire";
                        string spriteName2 = "pu_Fire";
                        switch (GameManager.Players[i].SelectedBreaths[0]) {
                            case BreathType.Acid:
                                spriteName1 = "pu_Acid";
                                break;
                            case BreathType.Fire:
                                spriteName1 = "pu_Fire";
                                break;
                            case BreathType.Lightning:
                                spriteName1 = "pu_Lightning";
                                break;
                            default:
                                break;
                        }
                        switch (GameManager.Players[i].SelectedBreaths[1]) {
                            case BreathType.Acid:
                                spriteName2 = "pu_Acid";
                                break;
                            case BreathType.Fire:
                                spriteName2 = "pu_Fire";
                                break;
                            case BreathType.Lightning:
                                spriteName2 = "pu_Lightning";
                                break;
                            default:
                                break;
                        }
                        // The two breath icons sit 48 pixels apart, at x offsets 134 and 182 in
                        // the player's block.
                        GameManager._Sprites[spriteName1].Draw(gameTime, new Vector2(134 + i * 928, 595));
                        GameManager._Sprites[spriteName2].Draw(gameTime, new Vector2(182 + i * 928, 595));

						//score overlay
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Small"], GameManager.Players[i].Score.ToString(),
                                                            new Vector2(171 + i * 928, 577), Color.White);

						//lives left overlay
                        GameManager._SpriteBatch.DrawString(GameManager._SpriteFonts["Small"], "x" + GameManager.Players[i].lives.ToString(),
                                                            new Vector2(159 + i * 928, 622), Color.White);
                    }
                }
            }
        }

        #region Video
            //Create the video and the player material
            Microsoft.Xna.Framework.Media.Video video;
            Microsoft.Xna.Framework.Media.VideoPlayer player;
            /// <summary>
            /// Last frame taken from the player. It is kept while the player is stopped, so the
            /// final frame stays on screen until hasPlayed is set.
            /// </summary>
            Texture2D videoTexture;
        #endregion

        public void DrawVideo(){
        }

        /// <summary>
        /// Counts frames every call. It then either draws the intro video alone or, once the intro
        /// is over, draws the full scene with HUD and score pages.
        /// </summary>
        protected override void Draw(GameTime gameTime){
            // Frames are counted until at least a second has built up, then published as text. For
            // example, 60 draws of 1/60 s bring total to about 1.0 and set sFPS to 60.
            total += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (total >= 1.0f){
                sFPS = "" + fps;
                fps = 0;
                total = 0.0f;
            }
            fps++;
            // During the intro only the video frame is drawn, stretched over the whole viewport.
            // base.Draw is not called, so drawable components stay hidden until the intro ends.
            if (hasPlayed == false){
                if (player.State != Microsoft.Xna.Framework.Media.MediaState.Stopped)
                    videoTexture = player.GetTexture();
                Viewport viewport = base.GraphicsDevice.Viewport;
                Rectangle viewRectangle = new Rectangle(viewport.X, GraphicsDevice.Viewport.Y, GraphicsDevice.Viewport.Width,
                                                        GraphicsDevice.Viewport.Height);
                // Nothing is drawn until the player has given a first frame.
                if(videoTexture != null)
                {
                    spriteBatch.Begin();
                        // Draw the video
                        spriteBatch.Draw(videoTexture, viewRectangle, Color.White);
                    spriteBatch.End();
                }
            }
            else{ // hasPlayed == true
                GraphicsDevice device = graphics.GraphicsDevice;
              var viewport = device.Viewport;

              // clear the backbuffer
              device.Clear(Color.Black);
              // Layering from back to front: background, shadows in a FrontToBack-sorted batch,
              // the rest of the scene, then HUD and score pages.
              GameManager.DrawBackground(gameTime);
              spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend);
              EntityManager.DrawShadows(gameTime, shadowColor);
              spriteBatch.End();

              GameManager.DrawRest(gameTime);
              // Immediate mode draws each call at once and in call order, so the HUD and the score
              // or credits text land on top of the scene.
              spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
              DrawText(gameTime);

              //Draw the highscores as well.
              DrawHighScoresAfterLevelIsDone(gameTime);
              spriteBatch.End();

                // base.Draw runs last, so drawable components in Components are drawn after the
                // HUD text.
                base.Draw(gameTime);
            }
        }
    }
}
