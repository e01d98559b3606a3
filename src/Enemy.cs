/*
 * Abstract enemy base that holds only a settable list of points.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace DvS
{
    public abstract class Enemy
    {
        public List<Point> Path { get; set; }
    }
}
