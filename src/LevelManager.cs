/*
 * Static store for level state: the loaded levels and paths, the index of the current level, the
 * running level in inProgressLevel, and a level clock. Start or StartInProgress chooses a level,
 * places the active players, resets the clock and builds inProgressLevel from the entry in Levels.
 * Update runs each frame: it advances the clock, fires warps and spawns, and runs the intro and
 * outro slides. InitiateEnd arms a countdown that opens the continue menu after 3 seconds. Draw
 * calls inProgressLevel with no null check, so a level must be started first.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace DvS
{
    public static class LevelManager
    {
        #region Atts.

        //level that is currently running...
        public static int currentLevel;

        //list of levels for this session of the game.
        public static List<Level> Levels;

        //list of paths loaded for this session of the game.
        public static List<PathClass> Paths;

        //current spawn list... for client in editor mode.
        public static List<Spawn> Spawns;

        //current warp list... for client in editor mode.
        public static List<Warp> Warps;

        //level that is currently active...
        public static Level inProgressLevel;

        #endregion



        #region Private Atts.

        /// <summary>
        /// Index of the first spawn not yet due, as counted by StartInProgress; Start resets it to
        /// 0.
        /// </summary>
        static int currentSpawn;

        #endregion

        #region Level Time

        //level time...
        public static TimeSpan levelTime;

        #endregion

        /// <summary>
        /// Start and StartInProgress set this to true, and mergeLevels sets it back to false.
        /// </summary>
        public static bool fromLevelEditor;

        #region private support atts.
        /// <summary>
        /// Milliseconds spent in the intro. The intro ends once this exceeds 2500.
        /// </summary>
        private static float waitTime;

        /// <summary>
        /// While levelIntro or levelOutro is set, Update does not advance the clock, fire warps or
        /// spawns, or update the level; it runs the avatar slides instead.
        /// </summary>
        public static bool levelIntro;
        /// <summary>
        /// Update clears this once every player avatar is at Y -400 or above, and then switches to
        /// the menu.
        /// </summary>
        public static bool levelOutro;

        /// <summary>
        /// Milliseconds counted while InitiateBlankOut is set; above 3000 the continue menu opens.
        /// InitiateEnd sets it to 0 before counting, because the starting value of 5000 would
        /// already pass that test.
        /// </summary>
        public static float UntilLevelBlankOut = 5000f;
        public static bool InitiateBlankOut = false;

        #endregion

        /// <summary>
        /// Set during the intro when the current level name is "Dragonia", and cleared when the
        /// intro ends.
        /// </summary>
        private static bool LevelSongStarted = false;


        #region Helpers
        /// <summary>
        /// replaces "for (int i = 0; i != PathClasses.Count; i++) ... if (ID == current) ... PathIndex = i"... bleck.
        /// </summary>
        public static int getPathIndexFromID(int id)
        {
            // idx always equals i. The result is the index of the first path whose ID matches. If
            // nothing matches, or Paths is empty, the result is 0. Example: IDs [5, 9, 2] give 1
            // for id 9 and 0 for id 7.
            int idx = 0;

            for (int i = 0; i != Paths.Count; i++)
            {
                if (Paths[i].ID == id)
                {
                    return idx;
                }
                idx++;
            }

            return 0;
        }

        #endregion

        public static void Init()
        {
            // Resets the player count to one.
            GameManager.NumberOfPlayers = 1;
        }

        /// <summary>
        /// Starts the level at index levelNumber in Levels from time zero, with the intro slide. An
        /// out-of-range index throws when Levels is indexed.
        /// </summary>
        public static void Start(int levelNumber)
        {
            fromLevelEditor = true;
            for (int i = 0; i != GameManager.Players.Count(); i++)
            {
                // Players named "Anonymous" are made inactive first, so the Active check below
                // skips them.
                if (GameManager.Players[i].controller.GamerName() == "Anonymous")
                {
                    GameManager.Players[i].Active = false;
                }

                if (GameManager.Players[i].Active)
                {
                    GameManager.Players[i].Score = 0;

                    // Active players start at Y 1400. Update's intro then moves
                    // EntityManager.PlayerAvatars up 400 units a second for a little over 2.5 s,
                    // roughly 1000 units.
                    GameManager.Players[i].Avatar.Location.Y = 1400f;
                    // X depends on ID: 0 gives 320, 1 gives 440, 2 gives 560, and any other ID
                    // gives 680. Each slot is 120 units from the next.
                    if (GameManager.Players[i].ID == 0)
                    {
                        GameManager.Players[i].Avatar.Location.X = 320;
                    }
                    else if (GameManager.Players[i].ID == 1)
                    {
                        GameManager.Players[i].Avatar.Location.X = 440;
                    }
                    else if (GameManager.Players[i].ID == 2)
                    {
                        GameManager.Players[i].Avatar.Location.X = 560;
                    }
                    else
                    {
                        GameManager.Players[i].Avatar.Location.X = 680;
                    }
                }
            }

            currentLevel = levelNumber;
            currentSpawn = 0;

            //start new level timer.
            levelTime = new GameTime().TotalGameTime;

            //use that level for inprogress of the same value.
            inProgressLevel = new Level(Levels[currentLevel]);

            GameManager.CurrentLevelName = Levels[currentLevel].LevelID;

            //level just started.
            levelIntro = true;

            //set level intro to sit for 2.5 seconds before removeing outside elements
            waitTime = 0;
        }

        /// <summary>
        /// Starts a level partway through, at time.TotalGameTime. Unlike Start, it neither
        /// deactivates "Anonymous" players nor sets levelIntro.
        /// </summary>
        public static void StartInProgress(Level level, GameTime time)
        {
            fromLevelEditor = true;
            // Each of the three level IDs picks its song only if song data is read and a different
            // song is playing, so starting the same level again does not restart its music.
            if (level.LevelID == "Dragonia" && GameManager.SongIsRead && GameManager._audio.CurrentSong != "Dragonia")
            {
                GameManager._audio.PlaySong("Dragonia", true);
                GameManager._audio.MusicVolume = .6f;
                GameManager.PlayPartOfASongNow(1.5);
            }

            if (level.LevelID == "DragonSpaceOpera" && GameManager.SongIsRead && GameManager._audio.CurrentSong != "DragonOpera")
            {
                GameManager._audio.PlaySong("DragonOpera", true);
                GameManager._audio.MusicVolume = .8f;
                GameManager.PlayPartOfASongNow(1.5);
            }

            if (level.LevelID == "Mothership" && GameManager.SongIsRead && GameManager._audio.CurrentSong != "Mothership")
            {
                GameManager._audio.PlaySong("Mothership", true);
                GameManager._audio.MusicVolume = .6f;
                GameManager.PlayPartOfASongNow(1.5);
            }

            // Uses the same X slots as Start, but puts every active player at Y 600 instead of
            // below the screen.
            for (int i = 0; i != GameManager.Players.Count; i++)
            {
                if (GameManager.Players[i].Active)
                {
                    GameManager.Players[i].Score = 0;

                    if (GameManager.Players[i].ID == 0)
                    {
                        GameManager.Players[i].Avatar.Location.X = 320;
                        GameManager.Players[i].Avatar.Location.Y = 600;
                        GameManager.Players[i].Active = true;
                    }
                    else if (GameManager.Players[i].ID == 1)
                    {
                        GameManager.Players[i].Avatar.Location.X = 440;
                        GameManager.Players[i].Avatar.Location.Y = 600;
                    }
                    else if (GameManager.Players[i].ID == 2)
                    {
                        GameManager.Players[i].Avatar.Location.X = 560;
                        GameManager.Players[i].Avatar.Location.Y = 600;
                    }
                    else
                    {
                        GameManager.Players[i].Avatar.Location.X = 680;
                        GameManager.Players[i].Avatar.Location.Y = 600;
                    }
                }
            }

            // There is no break, so the last level with a matching ID wins. If none matches,
            // currentLevel keeps its previous value.
            for (int i = 0; i < Levels.Count; i++)
            {
                if (Levels[i].LevelID == level.LevelID)
                {
                    currentLevel = i;
                }
            }

            currentSpawn = 0;

            //fast forward to levelTime...
            levelTime = time.TotalGameTime;

            //inprog -- may never be used... good to check spawns against levelTime for this reason first! ;)
            for (int i = 0; i != level.Spawns.Count; i++)
            {
                if (level.Spawns[i].millisecondsElapsed < time.TotalGameTime.TotalMilliseconds)
                {
                    currentSpawn = i + 1;
                }
                else
                {
                    break;
                }
            }

            // Built from Levels[currentLevel], the stored level that was found by ID.
            inProgressLevel = new Level(Levels[currentLevel]);
        }

        /// <summary>
        /// warps us to the next level...
        /// </summary>
        public static void mergeLevels(string levelID)
        {
            fromLevelEditor = false;
            // idx ends at the first matching index, or at Levels.Count if nothing matches. In that
            // case the check below skips the warp.
            int idx = 0;
            for (int i = 0; i != Levels.Count; i++)
            {
                if (levelID == Levels[i].LevelID)
                {
                    break;
                }
                idx++;
            }

            if (idx < Levels.Count)
            {
                // Passes the destination level and the current clock in milliseconds to
                // WarpToLevel on the running level.
                inProgressLevel.WarpToLevel(Levels[idx], (float)levelTime.TotalMilliseconds);
            }
        }

        /// <summary>
        /// 0 team losess -- game over inserts high scores and continues.
        /// </summary>
        public static void InitiateEnd()
        {
            // Only the first call arms the countdown. Further calls while it runs do not reset it.
            if (!InitiateBlankOut)
            {
                UntilLevelBlankOut = 0;
                InitiateBlankOut = true;
            }
        }

        /// <summary>
        /// Runs each frame. The blank-out countdown at the end runs even when no level is in
        /// progress.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            if (inProgressLevel != null)
            {
                if (!levelOutro && !levelIntro)
                {
                    // The clock advances only outside the intro and outro.
                    levelTime = levelTime.Add(gameTime.ElapsedGameTime);

                    #region First lets see if we need to warp somewhere.
                    // Each warp fires once, on the first frame the clock passes its WarpTime. The
                    // used flag stops it from firing again, and the music then switches to
                    // "BossSong" unless that is already playing.
                    foreach (Warp w in inProgressLevel.Warps)
                    {
                        if (!w.used)
                        {
                            if (levelTime.TotalMilliseconds > w.WarpTime)
                            {
                                w.used = true;

                                //DO WARP.
                                mergeLevels(w.Destination);

                                if (GameManager.SongIsRead && GameManager._audio.CurrentSong != "BossSong")
                                {
                                    GameManager._audio.PlaySong("BossSong", true);
                                    GameManager._audio.MusicVolume = .6f;
                                    GameManager.PlayPartOfASongNow(5.5);
                                }
                            }
                        }
                    }
                    #endregion

                    #region Death checking.

                    // TotalLives is recomputed every frame as the sum over all players. Example: 3
                    // and 2 lives give 5.
                    GameManager.TotalLives = 0;

                    for (int i = 0; i != GameManager.Players.Count; i++)
                    {
                        GameManager.TotalLives += GameManager.Players[i].lives;
                    }
                    #endregion


                    #region Start next Enemy Spawn if waiting and time elapsed.
                    //all spawns that could possibly happen now.
                    for (int i = 0; i < inProgressLevel.Spawns.Count; i++)
                    {
                        // A spawn starts if four things are true: it is not already spawning, its
                        // start time has passed, it has not emitted SpawnAmount enemies yet, and
                        // the clock is still in its ActiveAtTime window. Example: start 4000 and
                        // totalTime 6000 qualify at 5000 ms but not at 10001 ms.
                        if (!inProgressLevel.Spawns[i].isSpawning && inProgressLevel.Spawns[i].millisecondsElapsed < levelTime.TotalMilliseconds && inProgressLevel.Spawns[i].Spawned < inProgressLevel.Spawns[i].SpawnAmount && inProgressLevel.Spawns[i].ActiveAtTime((float)levelTime.TotalMilliseconds))
                        {
                            inProgressLevel.Spawns[i].StartSpawning();
                        }
                    }
                    #endregion


                    inProgressLevel.Update(gameTime);
                }
                else
                {

                    if (levelIntro)
                    {
                        if (!LevelSongStarted)
                        {
                            if (GameManager.CurrentLevelName == "Dragonia")
                            {
                                LevelSongStarted = true;
                            }
                        }

                        //slide players up until off bottom.
                        foreach (Entity a in EntityManager.PlayerAvatars)
                        {
                            // Moves up 400 units per second; at about 16.7 ms a frame that is
                            // about 6.7 units a frame.
                            a.Location.Y -= 400 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }


                        // waitTime is tested before it is increased, so the intro ends on the
                        // first frame after it has passed 2500 ms.
                        if (waitTime > 2500)
                        {
                            levelIntro = false;
                            LevelSongStarted = false;
                        }

                        waitTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    }

                    if (levelOutro)
                    {
                        // Moves avatars up 600 units a second. The outro ends only when every
                        // avatar is at Y -400 or above; a single avatar below that keeps it
                        // running.
                        bool allAvatarsOffScreen = true;
                        for (int i = 0; i < EntityManager.PlayerAvatars.Count; i++)
                        {
                            EntityManager.PlayerAvatars[i].Location.Y -= 600 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                            if (EntityManager.PlayerAvatars[i].Location.Y > -400)
                            {
                                allAvatarsOffScreen = false;
                            }
                        }

                        if (allAvatarsOffScreen)
                        {
                            levelOutro = false;

                            // Returning to the menu and removing the avatars happen once, on the
                            // frame the last avatar clears -400.
                            GameManager.State = GameState.InMenu;
                            //clean up player avatars.
                            for (int i = 0; i < EntityManager.PlayerAvatars.Count; i++)
                            {
                                EntityManager.Remove(EntityManager.PlayerAvatars[i]);
                            }
                        }
                    }
                }
            }

            //wait for level to finish whatever it was doing...
            //will blank after all mid screen music and explosion sounds are complete.
            if (InitiateBlankOut)
            {
                // Counts frame time in milliseconds.
                UntilLevelBlankOut += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                // Example: 60 frames of 16.7 ms make about 1000 ms, so the continue menu opens
                // after roughly 180 frames.
                if (UntilLevelBlankOut > 3000)
                {
                    GameManager.ActivateContinueMenu();
                    UntilLevelBlankOut = 0;
                    InitiateBlankOut = false;
                }
            }
        }

        public static void LevelUpdate()
        {

        }

        public static void Draw(GameTime gameTime)
        {
            // inProgressLevel is not checked for null here, so a level must have been started
            // before Draw is called.
            inProgressLevel.Draw(gameTime);
        }

        /// <summary>
        /// Reads a comma-separated string: field 1 is X and field 2 is Y, while field 0 is read by
        /// PlayerCount. Example: "2,100.5,300" gives (100.5, 300). A field that fails to parse
        /// gives 0, and fewer than three fields throw IndexOutOfRangeException.
        /// </summary>
        public static Vector2 PlaceSpawnPoint(string Location)
        {
            string[] values = Location.Split(new char[] { ',' });
            Vector2 streamLocation;
            streamLocation = new Vector2();
            float sLX = 0;
            float sLY = 0;
            float.TryParse(values[1], out sLX);
            float.TryParse(values[2], out sLY);
            streamLocation.X = sLX;
            streamLocation.Y = sLY;
            return streamLocation;
        }

        public static int PlayerCount(string Location)
        {
            string[] values = Location.Split(new char[] { ',' });
            int theCount = 0;
            // TryParse leaves 0 when the first field is not an integer. Example: "2,100,300" gives
            // 2.
            int.TryParse(values[0], out theCount);
            return theCount;
        }
    }
}
