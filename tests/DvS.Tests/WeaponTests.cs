/*
 * Each test starts play with one player, places its own enemies or projectile, and then either
 * drives a weapon through KeyPress and KeyDown or lets frames pass with PlayTests.Steps. It then
 * checks the result on the enemies, the dragon or the weapon. Dispose clears the level and
 * reinitialises the game, so the shared static state is fresh for the next test in the collection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// The players' weapons in play, started as PlayTests starts play (the level taken away, so
    /// nothing spawns but what a test puts in) and stepped through GameManager.Update, then
    /// CollisionHandler.CheckCollision, a fixed 16 ms a frame.
    /// </summary>
    [Collection("Game")]
    public class WeaponTests : IDisposable
    {
        public WeaponTests(GameFixture fixture)
        {
        }

        public void Dispose()
        {
            LevelManager.inProgressLevel = null;
            GameManager.InitGame();
        }

        private static Player StartPlay()
        {
            PlayTests.StartPlay(0);
            return GameManager.Players[0];
        }

        /// <summary>Enemies whose middles lie straight above the dragon's firing point, this far up.</summary>
        private static List<EnemyEntity> EnemiesAbove(Player player, params float[] heights)
        {
            // Subtracting height from Y moves each enemy up the screen. For height 60, the enemy's
            // middle lands 60 pixels above FiringLocation, directly in line with it.
            List<EnemyEntity> enemies = new List<EnemyEntity>();
            foreach (float height in heights)
            {
                EnemyEntity enemy = new EnemyEntity();
                enemy.Location = player.Avatar.FiringLocation - enemy.AnimationFlyWeight.SpriteMiddle - new Vector2(0, height);
                EntityManager.Enemies.Add(enemy);
                enemies.Add(enemy);
            }
            return enemies;
        }

        [Fact]
        public void TheBombShotGathersThreeAndLeavesTheRestFreeToGatherLater()
        {
            Player player = StartPlay();
            Weapon_BombShot weapon = new Weapon_BombShot(player);
            List<EnemyEntity> enemies = EnemiesAbove(player, 60, 90, 120, 150);

            // A press followed by a held key, in the order the weapon would see them from the
            // keyboard.
            weapon.KeyPress();
            weapon.KeyDown();

            // Four enemies are in line, but the count stops at three, and the farthest one, 150
            // up, is left undragged.
            Assert.Equal(3, weapon.enemies);
            Assert.False(enemies[3].isGettingDragged());
        }

        [Fact]
        public void TheSuckyShotAtLevelThreeTakesAllThreeEnemiesItGrabsInOneFrame()
        {
            Player player = StartPlay();
            // Level 3 is set before the weapon is built, in case the weapon reads it when
            // constructed.
            player.WeaponLevel = 3;
            Weapon_SuckyShot weapon = new Weapon_SuckyShot(player);
            List<EnemyEntity> enemies = EnemiesAbove(player, 60, 120, 180);

            weapon.KeyPress();
            weapon.KeyDown();

            Assert.All(enemies, e => Assert.True(e.isDead));
        }

        [Fact]
        public void TheFireTorrentBurstsOnceAPressAndPressesDuringItsCooldownAddNoSpeed()
        {
            Player player = StartPlay();
            Weapon_FireTorrent weapon = new Weapon_FireTorrent(player);
            // Zeroing the speed makes 21 the gain from a single burst; the two later presses fall
            // inside the cooldown.
            player.Avatar.Speed = 0;

            weapon.KeyPress();
            weapon.KeyPress();
            weapon.KeyPress();

            Assert.Equal(21f, player.Avatar.Speed);
        }

        [Fact]
        public void TheTetherWithNoEnemyInReachHitsNothingNotTheDragon()
        {
            Player player = StartPlay();
            Weapon_Tandem2ndGen weapon = (Weapon_Tandem2ndGen)player.Weapons[BreathType.Lightning];
            // A zero cooldown lets this single press fire straight away.
            weapon.Cooldown = 0;
            float health = player.Avatar.health;

            weapon.KeyPress();

            Assert.Equal(health, player.Avatar.health);
            Assert.False(weapon.HitTime > 0);
        }

        [Fact]
        public void TheTurretGoesAfterSevenSecondsAndItsSoundStopsWithIt()
        {
            Player player = StartPlay();
            Projectile_Turret turret = new Projectile_Turret(player, player.Avatar.FiringLocation, 4.712389f, 0);
            EntityManager.AddProjectileEntity(turret);
            // The turret's sound instance is private, so it is read by reflection through the
            // field named fti.
            SoundEffectInstance sound = (SoundEffectInstance)typeof(Projectile_Turret).GetField("fti", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(turret);

            // 10 frames of 16 ms is 0.16 s, well inside the turret's lifetime, so its sound should
            // still be playing.
            PlayTests.Steps(10, () => { });
            Assert.Equal(SoundState.Playing, sound.State);
            // 450 frames in all is 7.2 s, just past seven seconds.
            PlayTests.Steps(440, () => { });

            Assert.DoesNotContain(turret, EntityManager.Projectiles);
            Assert.Equal(SoundState.Stopped, sound.State);
        }
    }
}
