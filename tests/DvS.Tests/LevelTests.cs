using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
        public void OrbyLanvorosVolleyStillLaunchesEachEscortAfterAFiredOneIsShotDown()
        {
            GameTime frame = Seconds(0.016);
            EnemyEntity orby = (EnemyEntity)Activator.CreateInstance(typeof(Game1).Assembly.GetType("DvS.OrbyLanvoro"));
            // Mode 2 with the row loaded: a volley of three every 250 ms from the front of the row.
            SetField(orby, "mode", 2);
            SetField(orby, "loadGun", false);
            List<EnemyEntity> escorts = new List<EnemyEntity>((List<EnemyEntity>)orby.GetType().GetField("peons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(orby));
            escorts.ForEach(e => e.Speed = 0);

            orby.Update(frame);
            Assert.Equal(15, escorts[0].Speed);
            escorts[0].health = 0;
            for (int i = 0; i < 16; i++)
            {
                orby.Update(frame);
            }

            // The next volley starts with the escort after the first three.
            Assert.Equal(15, escorts[3].Speed);
        }

        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        [Fact]
        public void AnEnemyOnItsPathFiresThreeTripleShotVolleysAQuarterSecondApartEachTime()
        {
            GameTime frame = Seconds(0.016);
            EnemyEntity ship = new EnemyEntity(new List<PathingNode> { new PathingNode(new Vector2(640, 100)), new PathingNode(new Vector2(640, 400)), new PathingNode(new Vector2(640, 900)) });
            ship.CurrentWeapon = EnemyWeapon.GetWeapon(ship, WeaponIndex.TripleShot);
            int before = EntityManager.EnemyProjectiles.Count;

            ship.Fire();
            for (int i = 0; i < 12; i++)
            {
                ship.Update(frame);
            }
            // The weapon counts once a frame, so the second volley is not yet due.
            Assert.Equal(3, EntityManager.EnemyProjectiles.Count - before);
            for (int i = 0; i < 30; i++)
            {
                ship.Update(frame);
            }
            ship.Fire();
            for (int i = 0; i < 40; i++)
            {
                ship.Update(frame);
            }

            // Both firings give all three volleys.
            Assert.Equal(18, EntityManager.EnemyProjectiles.Count - before);
            EntityManager.EnemyProjectiles.Clear();
        }

        [Fact]
        public void EnemiesLeadTheirAimOnlyAtPlayersInPlay()
        {
            List<Player> players = GameManager.Players;
            Player one = new Player(PlayerIndex.One) { Active = true };
            one.Avatar = new Entity(new Vector2(600, 400), "Dragon1", 0);
            // Player two has not joined, so it has no avatar.
            GameManager.Players = new List<Player> { one, new Player(PlayerIndex.Two) };
            float aim;
            try
            {
                aim = AIHelper.PredictClosestPlayerDirection(new Vector2(600, 0), 300);
            }
            finally
            {
                GameManager.Players = players;
            }

            Assert.Equal(Maths.angle(new Vector2(600, 0), one.Avatar.Location + one.Avatar.AnimationFlyWeight.SpriteMiddle), aim, 4);
        }

        [Fact]
        public void AHitAnInvulnerableShipSoaksUpIsNotScoredAsAKill()
        {
            Player player = GameManager.Players[0];
            int score = player.Score;
            EnemyEntity ship = new EnemyEntity { Invulnerable = true };

            ship.OnHit(Seconds(0.016), player, ship.Location);

            Assert.False(ship.isDead);
            Assert.Equal(score, player.Score);
        }

        [Fact]
        public void ASpawnLeadsIntoAOneNodePathAndFlipsAPathAboutItsFirstNode()
        {
            PathClass oneNode = new PathClass(new List<PathingNode> { new PathingNode(new Vector2(0, 0)) }, 9001);
            PathClass bend = new PathClass(new List<PathingNode> { new PathingNode(new Vector2(100, 100)), new PathingNode(new Vector2(200, 150)) }, 9002);
            LevelManager.Paths.Add(oneNode);
            LevelManager.Paths.Add(bend);
            Spawn single = new Spawn { PathID = 9001, Scale = 1, Location = new Vector2(640, 360) };
            Spawn flipped = new Spawn { PathID = 9002, Scale = 1, Location = new Vector2(640, 360), FlipHorizontal = true };

            List<PathingNode> singlePath = single.getAdjustedPath();
            // After the lead-in node: the second node mirrored left to right about the first.
            Vector2 second = flipped.getAdjustedPath()[2].Location;
            LevelManager.Paths.Remove(oneNode);
            LevelManager.Paths.Remove(bend);

            Assert.Equal(2, singlePath.Count);
            Assert.Equal(single.Location, singlePath[1].Location);
            Assert.True(Vector2.Distance(new Vector2(540, 410), second) < 0.01f, second.ToString());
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
