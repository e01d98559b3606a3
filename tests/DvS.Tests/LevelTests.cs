using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// The shipped level data and score table (Content\LevelsPaths.xml and Content\HighScores.xml,
    /// read by EditorManager.init at start-up), and the bosses that end the levels.
    /// </summary>
    [Collection("Game")]
    public class LevelTests : IDisposable
    {
        private readonly GameFixture fixture;

        public LevelTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Leaves no level running and no enemy, listed or queued by a boss's constructor.
        /// </summary>
        public void Dispose()
        {
            LevelManager.inProgressLevel = null;
            EntityManager.Enemies.Clear();
            EntityManager.Update(Seconds(0));
            EntityManager.Enemies.Clear();
        }

        private static GameTime Seconds(double seconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        [Fact]
        public void ShippedLevelsSitAtTheIndicesPlayRuns()
        {
            // Play runs LevelManager.Levels[2], then [4], then [3], and picks each song by LevelID.
            Assert.Equal("Dragonia", LevelManager.Levels[2].LevelID);
            Assert.Equal("DragonSpaceOpera", LevelManager.Levels[4].LevelID);
            Assert.Equal("Mothership", LevelManager.Levels[3].LevelID);
        }

        [Theory]
        [InlineData(2, "BossEnemy_TriLaserLanvoro", 1)]
        [InlineData(4, "OrbyLanvoro", 1)]
        [InlineData(3, "ExcaliburLanvoro", 3)]
        public void LevelWarpsIntoItsBoss(int level, string bossClass, int ships)
        {
            LevelManager.inProgressLevel = new Level(LevelManager.Levels[level]);
            LevelManager.levelTime = TimeSpan.FromMilliseconds(LevelManager.inProgressLevel.Warps[0].WarpTime);

            // The warp swaps in the boss section's spawns; its boss spawn then comes due.
            for (int i = 0; i < 10; i++)
            {
                LevelManager.Update(Seconds(1));
            }

            // Names, not types, since OrbyLanvoro is internal to the game.
            Assert.Equal(ships, EntityManager.Enemies.Count(e => e.GetType().Name == bossClass));
        }

        [Fact]
        public void TriLaserLanvorosDeathEndsTheLevel()
        {
            GameManager.State = GameState.InPlay;
            LevelManager.inProgressLevel = new Level(LevelManager.Levels[2]);
            Spawn bossSpawn = new Spawn(LevelManager.Levels[0].Spawns[0]);
            bossSpawn.StartSpawning();
            bossSpawn.Update(Seconds(bossSpawn.spawnRate));
            // Brings the boss's cannons, queued by its constructor, into the enemy list.
            EntityManager.Update(Seconds(0.016));
            BossEnemy_TriLaserLanvoro boss = EntityManager.Enemies.OfType<BossEnemy_TriLaserLanvoro>().Single();

            foreach (BossHitBox cannon in EntityManager.Enemies.OfType<BossHitBox>().ToList())
            {
                cannon.OnHit(cannon.health);
            }
            for (int i = 0; i < 10 && LevelManager.inProgressLevel != null; i++)
            {
                boss.Update(Seconds(1));
            }

            Assert.Null(LevelManager.inProgressLevel);
            Assert.Equal(GameState.InMenu, GameManager.State);
            GameManager._Menus["LevelEnd"].Deactivate();
            GameManager.SaveHighScore = false;
        }

        [Fact]
        public void AnExcaliburShipHoldingItsSpotTakesHitAfterHit()
        {
            GameTime frame = Seconds(0.016);
            ExcaliburLanvoro ship = new ExcaliburLanvoro(new Vector2(640, 20));
            for (int i = 0; i < 1000 && ship.Invulnerable; i++)
            {
                ship.Update(frame);
            }

            ship.OnHit(1, GameManager.Players[0], frame);
            ship.Update(frame);
            ship.OnHit(1, GameManager.Players[0], frame);

            Assert.Equal(98, ship.health);
            EntityManager.EnemyProjectiles.Clear();
        }

        [Fact]
        public void ShippedScoreTableHoldsTenRowsForEachLevel()
        {
            foreach (string levelName in GameManager.LevelNames)
            {
                Assert.True(GameManager._ListOfHighScores.Count(h => h.LevelName == levelName) >= 10, levelName);
            }
        }

        [Fact]
        public void HighScoresSortHighestFirst()
        {
            List<HighScores> scores = new List<HighScores>();
            foreach (int score in new[] { 10, 30, 20 })
            {
                scores.Add(new HighScores { Score = score });
            }

            scores.Sort();

            Assert.Equal(new[] { 30, 20, 10 }, scores.Select(h => h.Score));
        }
    }
}
