using System;
using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// Shared maths helpers. Angles follow the screen: Y grows downward, so 0 points right, Pi/2
    /// points down and -Pi/2 (or 3Pi/2) points up. pointOnACircle turns such an angle back into a
    /// step.
    /// </summary>
    public static class Maths
    {
        /// <summary>
        /// The one random generator of the game; Initialize creates it.
        /// </summary>
        public static Random random;

        public const float Pi = MathHelper.Pi;

        /// <summary>
        /// Must run before anything rolls a random number, so Game1 calls it first.
        /// </summary>
        public static void Initialize()
        {
            random = new Random();
        }

        /// <summary>
        /// Angle in radians, from -Pi to Pi, of the line from a to b. flipY treats b - a as a
        /// Y-up vector (a thumb stick), so pushing a stick up gives -Pi/2, the same as moving up
        /// the screen, and straight left gives Pi (Player's Left wedge), not -Pi.
        /// </summary>
        public static float angle(Vector2 a, Vector2 b, bool flipY = false)
        {
            float y = b.Y - a.Y;
            if (flipY)
            {
                y = a.Y - b.Y;
            }
            return (float)Math.Atan2(y, b.X - a.X);
        }

        /// <summary>
        /// Heading from one point to another in degrees, from 0 up to 360 with screen Y down: 0 is
        /// right, 90 is down and 270 is up. Callers convert it to radians themselves.
        /// </summary>
        public static float AngleToTarget(Vector2 from, Vector2 to)
        {
            float degrees = MathHelper.ToDegrees(angle(from, to));
            if (degrees < 0)
            {
                degrees += 360f;
            }
            return degrees;
        }

        public static float distance(Vector2 a, Vector2 b)
        {
            return Vector2.Distance(a, b);
        }

        /// <summary>
        /// The offset of a point at the given distance and angle (radians) from the centre, for
        /// example the step an entity takes at Speed along Direction.
        /// </summary>
        public static Vector2 pointOnACircle(float distance, double angle)
        {
            return new Vector2((float)(Math.Cos(angle) * distance), (float)(Math.Sin(angle) * distance));
        }

        /// <summary>
        /// A float anywhere from min to max. min may be the larger of the two.
        /// </summary>
        public static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// A whole number from min to max, both included: (1, 4) gives 1, 2, 3 or 4 and (-1, 1)
        /// gives -1, 0 or 1.
        /// </summary>
        public static int RandomBetween(int min, int max)
        {
            return random.Next(min, max + 1);
        }

        /// <summary>
        /// A float from 0 up to ceiling.
        /// </summary>
        public static float randomFloat(float ceiling)
        {
            return (float)random.NextDouble() * ceiling;
        }

        /// <summary>
        /// Snaps value to a multiple of grid. With round false it snaps down, so (5, 7) gives 5 and
        /// value minus the result is what is left over. With round true it snaps to the nearest
        /// multiple, so (5, 8) gives 10.
        /// </summary>
        public static float GridLock(float grid, float value, bool round)
        {
            if (round)
            {
                return (float)Math.Round(value / grid) * grid;
            }
            return (float)Math.Floor(value / grid) * grid;
        }

        public static float ClampInRange(float value, float min, float max)
        {
            return MathHelper.Clamp(value, min, max);
        }

        /// <summary>
        /// region holds the top-left corner in X and Y, the width in Z and the height in W. The
        /// edges count as inside.
        /// </summary>
        public static bool pointInRegion(Vector2 point, Vector4 region)
        {
            return point.X >= region.X && point.X <= region.X + region.Z
                && point.Y >= region.Y && point.Y <= region.Y + region.W;
        }

        /// <summary>
        /// Height of the upright box around a rectangle of the given width and height turned by
        /// rotation radians. A quarter turn swaps width and height.
        /// </summary>
        public static float RotatedRectangleHeight(Vector2 dimensions, float rotation)
        {
            return Math.Abs(dimensions.X * (float)Math.Sin(rotation)) + Math.Abs(dimensions.Y * (float)Math.Cos(rotation));
        }

        /// <summary>
        /// Finds where the segment from lineStart to lineEnd first crosses the edge of the
        /// rectangle whose corners are given top-left, top-right, bottom-left, bottom-right. The
        /// crossing nearest lineStart goes into hit; with no crossing hit is left alone and the
        /// result is false.
        /// </summary>
        public static bool LineSegementRectangleIntersect(Vector2 topLeft, Vector2 topRight, Vector2 bottomLeft, Vector2 bottomRight, Vector2 lineStart, Vector2 lineEnd, ref Vector2 hit)
        {
            Vector2[,] edges = new Vector2[,]
            {
                { topLeft, topRight },
                { topRight, bottomRight },
                { bottomRight, bottomLeft },
                { bottomLeft, topLeft }
            };

            bool found = false;
            float nearest = float.MaxValue;
            for (int i = 0; i < 4; i++)
            {
                float along;
                if (SegmentsCross(lineStart, lineEnd, edges[i, 0], edges[i, 1], out along) && along < nearest)
                {
                    nearest = along;
                    found = true;
                }
            }

            if (found)
            {
                hit = lineStart + (lineEnd - lineStart) * nearest;
            }
            return found;
        }

        /// <summary>
        /// True when segment a1-a2 crosses segment b1-b2; along is how far along a1-a2 the crossing
        /// lies, from 0 at a1 to 1 at a2. Parallel segments never cross.
        /// </summary>
        private static bool SegmentsCross(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2, out float along)
        {
            Vector2 r = a2 - a1;
            Vector2 s = b2 - b1;
            Vector2 gap = b1 - a1;
            along = 0;

            float denominator = r.X * s.Y - r.Y * s.X;
            if (denominator == 0)
            {
                return false;
            }

            along = (gap.X * s.Y - gap.Y * s.X) / denominator;
            float alongB = (gap.X * r.Y - gap.Y * r.X) / denominator;
            return along >= 0 && along <= 1 && alongB >= 0 && alongB <= 1;
        }
    }
}
