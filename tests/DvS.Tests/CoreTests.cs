/*
 * Checks the Maths helpers and the Camera flash, which need no running game, and runs AI routines
 * on enemies built as the game builds them, stepping each entity by hand with a fixed 16 ms frame.
 * CoreGameTests belongs to xUnit's "Game" collection, so it shares that collection's fixture and
 * never runs in parallel with the other tests in it.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace DvS.Tests
{
    /// <summary>
    /// Rules of Maths and Camera that need no running game.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// Total time stays zero; only ElapsedGameTime carries the step.
        /// </summary>
        private static GameTime Frame(double milliseconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliseconds));
        }

        [Fact]
        public void AngleIsRadiansAndAngleToTargetIsDegreesWithScreenYDown()
        {
            Vector2 origin = new Vector2(100, 100);

            // With screen Y pointing down, (100,150) lies 50 px below the origin, giving π/2
            // radians and 90 degrees.
            Assert.Equal(MathHelper.PiOver2, Maths.angle(origin, new Vector2(100, 150)), 4);
            Assert.Equal(90f, Maths.AngleToTarget(origin, new Vector2(100, 150)), 3);
            // A target above the origin answers 270, not -90.
            Assert.Equal(270f, Maths.AngleToTarget(origin, new Vector2(100, 50)), 3);
            // A thumb stick pushed up (Y up) points up the screen, the same as moving to a smaller Y.
            Assert.Equal(Maths.angle(origin, new Vector2(100, 50)), Maths.angle(Vector2.Zero, new Vector2(0, 1), true), 4);
        }

        [Fact]
        public void GridLockSnapsDownOrToTheNearestMultiple()
        {
            Assert.Equal(5f, Maths.GridLock(5, 7, false));
            // With rounding, 8 goes to the nearest multiple, 10; without it, 7 snaps down to 5.
            Assert.Equal(10f, Maths.GridLock(5, 8, true));
            // OrbyLanvoro's rings of 5: snapping down and dividing gives the ring, 12 is in ring 2.
            Assert.Equal(2f, Maths.GridLock(5, 12, false) / 5);
        }

        [Fact]
        public void IntRandomBetweenIncludesBothEnds()
        {
            Maths.Initialize();
            // Six slots leave index 0 and 5 to prove RandomBetween(1, 4) includes both ends and
            // nothing outside them.
            bool[] seen = new bool[6];
            for (int i = 0; i < 1000; i++)
            {
                seen[Maths.RandomBetween(1, 4)] = true;
            }

            Assert.Equal(new[] { false, true, true, true, true, false }, seen);
        }

        [Fact]
        public void FlashEndsAfterItsDuration()
        {
            Camera.flash(250, Color.Black, true, false);

            // A 250 ms flash has 50 ms left after 200 ms.
            Camera.Update(Frame(200));
            Assert.True(Camera.FlashTimeLeft > 0);

            Camera.Update(Frame(100));
            // The next 100 ms would overshoot by 50 ms, yet the time left is exactly 0, not
            // negative.
            Assert.Equal(0, Camera.FlashTimeLeft);
        }
    }

    /// <summary>
    /// AI routines on enemies built the way the game builds them, with the game's sprites loaded.
    /// </summary>
    [Collection("Game")]
    public class CoreGameTests
    {
        /// <summary>
        /// One 16 ms step, about a frame at 60 fps.
        /// </summary>
        private static readonly GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));

        [Fact]
        public void FlyDownQuickDivesStraightDown()
        {
            EnemyEntity enemy = new EnemyEntity();
            enemy.Location = new Vector2(640, 100);

            // The routine is looked up by AIType and called directly on the enemy.
            AI.AIRoutines[AIType.FlyDownQuick](enemy, frame);

            Assert.Equal(640f, enemy.Location.X, 3);
            Assert.True(enemy.Location.Y > 100);
        }

        [Fact]
        public void ThiefGrabsTheDroppedItemAndCarriesItOffTheTop()
        {
            ItemEntity item = new ItemEntity(new Vector2(640, 400), frame);
            EntityManager.AddItemEntity(item);
            EnemyEntity thief = new EnemyEntity();
            thief.Location = new Vector2(640, -100);
            thief.isSpawnStealer = true;
            thief.aiDelegate = AI.AIRoutines[AIType.FlyToClosestSomethingAndPullItAway];
            try
            {
                // 300 frames of 16 ms give the thief 4.8 s to reach the item at Y 400 from Y -100
                // and haul it off.
                for (int i = 0; i < 300; i++)
                {
                    thief.Update(frame);
                    item.Update(frame);
                }

                Assert.True(item.isGettingDragged());
                // A Y below minus the item's own height puts it wholly above the screen.
                Assert.True(item.Location.Y < -item.AnimationFlyWeight.Dimensions.Y);
            }
            finally
            {
                // The item is taken out of the shared EntityManager so later tests in the
                // collection do not find it.
                EntityManager.Items.Remove(item);
            }
        }
    }
}
