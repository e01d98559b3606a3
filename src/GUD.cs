/*
 * Static holder for one shared, settable list of integers.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace DvS
{
    public static class GUD
    {
        public static List<int> Assets { get; set; }
    }
}
