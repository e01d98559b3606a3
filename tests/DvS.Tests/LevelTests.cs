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

        /// <summary>
        /// Plays this level with its boss section's first spawn, the boss's, come due.
        /// </summary>
        private static void SpawnBoss(int level, int bossSection)
        {
            GameManager.State = GameState.InPlay;
            LevelManager.inProgressLevel = new Level(LevelManager.Levels[level]);
            Spawn bossSpawn = new Spawn(LevelManager.Levels[bossSection].Spawns[0]);
            bossSpawn.StartSpawning();
            bossSpawn.Update(Seconds(bossSpawn.spawnRate));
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
            SpawnBoss(2, 0);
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
        public void OrbyLanvoroCanBeHitOnceItsEscortsAreShotDownAndItsDeathEndsTheLevel()
        {
            GameTime frame = Seconds(0.016);
            Player player = GameManager.Players[0];
            // Dragon Space Opera, the second level, ends on the level-end screen.
            GameManager.lnCount = 1;
            SpawnBoss(4, 1);
            // Brings the escorts, queued by Orby's constructor, into the enemy list.
            EntityManager.Update(frame);
            EnemyEntity orby = EntityManager.Enemies.Single(e => e.GetType().Name == "OrbyLanvoro");
            List<EnemyEntity> escorts = EntityManager.Enemies.Where(e => e != orby).ToList();
            Assert.Equal(50, escorts.Count);

            // While the escorts fly, a shot on Orby is soaked; each escort goes down to its shots.
            orby.OnHit(1, player, frame);
            foreach (EnemyEntity escort in escorts)
            {
                escort.OnHit(escort.health, player, frame);
            }
            for (int i = 0; i < 1000 && orby.Invulnerable; i++)
            {
                EntityManager.Update(frame);
            }
            Assert.Equal(80, orby.health);
            Assert.DoesNotContain(EntityManager.Enemies, e => e.ID == 4000);
            Assert.False(orby.Invulnerable);

            orby.OnHit(orby.health - 25, player, frame);
            for (int i = 0; i < 10 && LevelManager.inProgressLevel != null; i++)
            {
                EntityManager.Update(Seconds(1));
            }

            Assert.Null(LevelManager.inProgressLevel);
            Assert.True(GameManager._Menus["LevelEnd"].Active);
            GameManager._Menus["LevelEnd"].Deactivate();
            GameManager.SaveHighScore = false;
            GameManager.lnCount = 0;
            player.Score = 0;
        }

        [Fact]
        public void WearingTheExcaliburShipsDownEndsMothershipAndReturnsToTheMainMenu()
        {
            GameTime frame = Seconds(0.016);
            Player player = GameManager.Players[0];
            // Mothership, the third level, ends the game on the main menu.
            GameManager.lnCount = 2;
            SpawnBoss(3, 5);
            List<ExcaliburLanvoro> ships = EntityManager.Enemies.OfType<ExcaliburLanvoro>().ToList();
            Assert.Equal(3, ships.Count);

            // Every frame each ship not yet worn down takes a 10-point shot (few hits, few sounds),
            // which lands only while it holds its spot. Worn down, the three bleed out and the
            // watcher ends the level.
            for (int i = 0; i < 1000 && LevelManager.inProgressLevel != null; i++)
            {
                EntityManager.Update(frame);
                foreach (ExcaliburLanvoro ship in ships.Where(s => s.health > 10))
                {
                    ship.OnHit(10, player, frame);
                }
            }

            Assert.Null(LevelManager.inProgressLevel);
            Assert.True(GameManager._Menus["First"].Active);
            GameManager._Menus["First"].Deactivate();
            GameManager.SaveHighScore = false;
            GameManager.lnCount = 0;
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
