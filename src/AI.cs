using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// The enemies' AI routines. A routine runs once per frame in place of Pathing, so besides
    /// steering it also moves the enemy (Speed pixels along Direction) and advances its animation.
    /// AiEvent marks the one-off event of a routine: the harpoon shot, or the item being grabbed.
    /// </summary>
    public static class AI
    {
        /// <summary>
        /// The routine for each AIType. Spawns pick theirs by their aiType.
        /// </summary>
        public static Dictionary<AIType, AIDelegate> AIRoutines;

        /// <summary>
        /// Pixels per frame of FlyDownQuick; a slower enemy speeds up to this at once.
        /// </summary>
        private const float QuickSpeed = 10f;

        /// <summary>
        /// Pixels per frame of the item thief, which is built with no speed of its own.
        /// </summary>
        private const float StealerSpeed = 6f;

        /// <summary>
        /// Pixels per frame of MoveLeftSlow and MoveRightSlow.
        /// </summary>
        private const float SlowSpeed = 1f;

        /// <summary>
        /// Screen width used for the edge of MoveUpToNearestEdge.
        /// </summary>
        private const float ScreenWidth = 1280f;

        public static void Init()
        {
            AIRoutines = new Dictionary<AIType, AIDelegate>();
            AIRoutines.Add(AIType.FlyDownQuick, FlyDownQuick);
            AIRoutines.Add(AIType.FlyToClosestSomethingAndPullItAway, FlyToClosestSomethingAndPullItAway);
            AIRoutines.Add(AIType.HarpoonPlayer, HarpoonPlayer);
        }

        /// <summary>
        /// Dives straight down the screen at QuickSpeed or faster, until the enemy leaves it.
        /// </summary>
        public static void FlyDownQuick(EnemyEntity enemy, GameTime gameTime)
        {
            enemy.Direction = Maths.Pi / 2;
            enemy.Speed = Math.Max(enemy.Speed, QuickSpeed);
            Fly(enemy, gameTime);
        }

        /// <summary>
        /// The item thief: flies to the closest item no one is dragging yet, grabs it once within
        /// a frame's reach, then carries it up and off the top of the screen, where both are
        /// culled. With nothing left to take it flies off upwards. If the thief is shot the item
        /// simply drifts on and can still be picked up.
        /// </summary>
        public static void FlyToClosestSomethingAndPullItAway(EnemyEntity enemy, GameTime gameTime)
        {
            enemy.Speed = StealerSpeed;
            Vector2 middle = enemy.Location + enemy.AnimationFlyWeight.SpriteMiddle;

            // Before the grab only free items count; after it, only the dragged one it carries.
            ItemEntity closest = null;
            float closestDistance = float.MaxValue;
            for (int i = 0; i < EntityManager.Items.Count; i++)
            {
                ItemEntity item = EntityManager.Items[i];
                if (item.isGettingDragged() == enemy.AiEvent)
                {
                    float itemDistance = Maths.distance(middle, item.Location + item.AnimationFlyWeight.SpriteMiddle);
                    if (itemDistance < closestDistance)
                    {
                        closest = item;
                        closestDistance = itemDistance;
                    }
                }
            }

            if (closest != null && !enemy.AiEvent)
            {
                if (closestDistance <= enemy.Speed)
                {
                    closest.setGetDragged(true);
                    enemy.AiEvent = true;
                }
                else
                {
                    enemy.Direction = Maths.angle(middle, closest.Location + closest.AnimationFlyWeight.SpriteMiddle);
                }
            }

            if (closest == null || enemy.AiEvent)
            {
                enemy.Direction = -Maths.Pi / 2;
            }

            Fly(enemy, gameTime);

            if (closest != null && enemy.AiEvent)
            {
                // The item hangs centred on the thief. ItemEntity.Update pins its X to x, so x
                // moves with it.
                closest.Location = enemy.Location + enemy.AnimationFlyWeight.SpriteMiddle - closest.AnimationFlyWeight.SpriteMiddle;
                closest.x = closest.Location.X;
            }
        }

        /// <summary>
        /// The TriLaser boss's Hooker: keeps flying its own way (straight down from the top) and,
        /// once level with the closest player, fires one harpoon straight across at them. The
        /// harpoon only flies left or right, as its sprite is only ever flipped.
        /// </summary>
        public static void HarpoonPlayer(EnemyEntity enemy, GameTime gameTime)
        {
            Vector2 middle = enemy.Location + enemy.AnimationFlyWeight.SpriteMiddle;
            if (!enemy.AiEvent && middle.Y >= AIHelper.FindClosestPlayer(middle).Y)
            {
                enemy.AiEvent = true;
                enemy.Fire(AIHelper.FindDirectionClosestPlayerX(middle));
            }
            Fly(enemy, gameTime);
        }

        /// <summary>
        /// Flies at its own speed to whichever of the top, left and right edges of the screen is
        /// nearest, and on out of the screen.
        /// </summary>
        public static void MoveUpToNearestEdge(EnemyEntity enemy, GameTime gameTime)
        {
            Vector2 middle = enemy.Location + enemy.AnimationFlyWeight.SpriteMiddle;
            float toTop = middle.Y;
            float toLeft = middle.X;
            float toRight = ScreenWidth - middle.X;

            if (toTop <= toLeft && toTop <= toRight)
            {
                enemy.Direction = -Maths.Pi / 2;
            }
            else if (toLeft <= toRight)
            {
                enemy.Direction = Maths.Pi;
            }
            else
            {
                enemy.Direction = 0;
            }
            Fly(enemy, gameTime);
        }

        public static void MoveRightSlow(EnemyEntity enemy, GameTime gameTime)
        {
            enemy.Direction = 0;
            enemy.Speed = SlowSpeed;
            Fly(enemy, gameTime);
        }

        public static void MoveLeftSlow(EnemyEntity enemy, GameTime gameTime)
        {
            enemy.Direction = Maths.Pi;
            enemy.Speed = SlowSpeed;
            Fly(enemy, gameTime);
        }

        /// <summary>
        /// Flies straight up at its own speed.
        /// </summary>
        public static void MoveUp(EnemyEntity enemy, GameTime gameTime)
        {
            enemy.Direction = -Maths.Pi / 2;
            Fly(enemy, gameTime);
        }

        /// <summary>
        /// What Pathing does each frame that a routine takes over: advance the animation and move
        /// Speed pixels along Direction.
        /// </summary>
        private static void Fly(EnemyEntity enemy, GameTime gameTime)
        {
            enemy.AnimationFlyWeight.Update(gameTime, 1);
            enemy.Location += Maths.pointOnACircle(enemy.Speed, enemy.Direction);
        }
    }
}
