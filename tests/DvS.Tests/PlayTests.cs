using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// Play as the select screen starts it (GameManager.StartGamePlay for the players marked
    /// Active), stepped through the game's own update in Game1's order: GameManager.Update, then
    /// CollisionHandler.CheckCollision, a fixed 16 ms a frame. The level itself is taken away, so
    /// nothing spawns but what a test puts in.
    /// </summary>
    [Collection("Game")]
    public class PlayTests : IDisposable
    {
        private static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));

        private readonly GameFixture fixture;

        public PlayTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Leaves no menu of the run open and the game as at start-up: two players not playing and
        /// empty entity lists.
        /// </summary>
        public void Dispose()
        {
            GameManager._Menus["LevelEnd"].Deactivate();
            GameManager._Menus["First"].Deactivate();
            GameManager.SaveHighScore = false;
            LevelManager.inProgressLevel = null;
            GameManager.InitGame();
        }

        internal static void StartPlay(params int[] players)
        {
            GameManager.InitGame();
            // A menu frame reads the pads first, as the select screen does; a pad not yet read
            // counts as unplugged, which pauses play.
            GameManager.Update(Frame);
            foreach (int i in players)
            {
                GameManager.Players[i].Active = true;
                GameManager.Players[i].SelectedDragon = "Dragon" + (i + 1);
            }
            GameManager.StartGamePlay();
            LevelManager.inProgressLevel = null;
        }

        internal static void Steps(int count, Action eachFrame)
        {
            for (int i = 0; i < count; i++)
            {
                eachFrame();
                GameManager.Update(Frame);
                CollisionHandler.CheckCollision(Frame);
            }
        }

        [Fact]
        public void AnEnemyOnTheDragonCostsOneLifeATouchAndTheDragonRespawns()
        {
            StartPlay(0);
            Player player = GameManager.Players[0];
            EnemyEntity enemy = new EnemyEntity();
            EntityManager.Enemies.Add(enemy);

            // The enemy stays on the dragon, so it is touching it again when the grace runs out,
            // counted once a frame: the fall, then five and a half seconds.
            Steps(40, () => enemy.Location = player.Avatar.Location);
            Assert.Equal(8, player.lives);
            Assert.Equal(600f, player.Avatar.Location.X);

            Steps(320, () => enemy.Location = player.Avatar.Location);
            Assert.Equal(8, player.lives);
            Steps(40, () => enemy.Location = player.Avatar.Location);
            Assert.Equal(7, player.lives);
        }

        [Fact]
        public void TheBossHookersHarpoonCostsALifeAndIsGoneOnceItHits()
        {
            StartPlay(0);
            Player player = GameManager.Players[0];
            Projectile_EnemyHarpoon harpoon = new Projectile_EnemyHarpoon(player.Avatar.Location + player.Avatar.AnimationFlyWeight.SpriteMiddle, 0);
            EntityManager.AddEnemyProjectileEntity(harpoon);

            Steps(2, () => { });

            Assert.Equal(8, player.lives);
            Assert.DoesNotContain(harpoon, EntityManager.EnemyProjectiles);
        }

        [Fact]
        public void LevelEndSavesTheTableAndGoesOnUntilTheThirdReturnsToTheMainMenuForANewGame()
        {
            string saves = Path.Combine(Path.GetTempPath(), "dvs-play-" + Guid.NewGuid().ToString("N"));
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // The local application data folder (~/.local/share) is read from here; a new user has none.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", saves);
            try
            {
                StartPlay(0);
                GameManager.EndLevel();
                Assert.True(GameManager._Menus["LevelEnd"].Active);
                GameManager._Menus["LevelEnd"].ActivateNow();
                Assert.Equal("DragonSpaceOpera", LevelManager.Levels[LevelManager.currentLevel].LevelID);

                GameManager.Players[0].IncreaseScore(37);
                EntityManager.AddEnemyProjectileEntity(new Projectile_EnemyHarpoon(Vector2.Zero, 0));
                GameManager.EndLevel();
                Assert.Empty(EntityManager.EnemyProjectiles);
                Assert.Contains(GameManager._ListOfHighScores, h => h.GamerTag == "Anonymous" && h.Score == 37 && h.LevelName == "Dragon Space Opera");
                // Game1's update starts the save of every row through the save device.
                fixture.Frames(1);
                HIGHSCORES saved = ReadWhenWritten(Path.Combine(saves, "DragonsVsSpaceships", "HighScores.xml"));
                Assert.Equal(GameManager._ListOfHighScores.Select(h => h.Score), saved.ListHighScores.Select(h => h.Score));

                // The next start reads the saved table in place of the shipped one.
                List<HighScores> table = GameManager._ListOfHighScores;
                GameManager._ListOfHighScores = new List<HighScores>();
                GameManager.LoadHighScore = true;
                fixture.Frames(1);
                for (int i = 0; i < 50 && GameManager._ListOfHighScores.Count == 0; i++)
                    Thread.Sleep(100);
                Assert.Equal(table.Select(h => h.LevelName + h.Score).OrderBy(h => h), GameManager._ListOfHighScores.Select(h => h.LevelName + h.Score).OrderBy(h => h));

                GameManager._Menus["LevelEnd"].ActivateNow();
                Assert.Equal("Mothership", LevelManager.Levels[LevelManager.currentLevel].LevelID);
                GameManager.EndLevel();
                Assert.True(GameManager._Menus["First"].Active);
                Assert.False(GameManager._Menus["LevelEnd"].Active);

                // The next game has only its own dragon, and no old score table over its play.
                StartPlay(0);
                Assert.Single(EntityManager.PlayerAvatars);
                Assert.False(GameManager.ShowHighScoresText);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
                if (Directory.Exists(saves))
                    Directory.Delete(saves, true);
            }
        }

        /// <summary>
        /// The save runs on a background task; waits up to five seconds for a whole file.
        /// </summary>
        private static HIGHSCORES ReadWhenWritten(string path)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    using (FileStream stream = File.OpenRead(path))
                        return (HIGHSCORES)new XmlSerializer(typeof(HIGHSCORES)).Deserialize(stream);
                }
                catch (Exception) when (i < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void APlayerWhoIsOutHoldsXToTakeATeammatesLifeAndFliesAgain()
        {
            StartPlay(0, 1);
            Player second = GameManager.Players[1];
            second.lives = 0;
            second.isDead = true;
            second.Avatar.isDead = true;

            // Player two's X is F on the keyboard the pads are read from (MonoGame's own key list).
            List<Keys> keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            keys.Add(Keys.F);
            try
            {
                Steps(1, () => { });
            }
            finally
            {
                keys.Remove(Keys.F);
            }

            Assert.Equal(8, GameManager.Players[0].lives);
            Assert.Equal(1, second.lives);
            Assert.False(second.isDead || second.Avatar.isDead);
        }

        [Fact]
        public void TwoPlayersPlayAtOnceAndATouchCostsOnlyThePlayerTouched()
        {
            StartPlay(0, 1);
            Entity second = GameManager.Players[1].Avatar;
            Assert.Equal(2, EntityManager.PlayerAvatars.Count);
            Assert.NotSame(GameManager.Players[0].Avatar, second);

            // On the far side of the second dragon, clear of the first, which it overlaps.
            EnemyEntity enemy = new EnemyEntity();
            EntityManager.Enemies.Add(enemy);
            Steps(2, () => enemy.Location = second.Location + new Vector2(second.AnimationFlyWeight.Dimensions.X - 20, 0));

            Assert.Equal(9, GameManager.Players[0].lives);
            Assert.Equal(8, GameManager.Players[1].lives);
        }
    }
}
