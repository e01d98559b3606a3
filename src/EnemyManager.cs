/*
 * Static holder for one shared, settable list of Enemy objects.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace DvS
{
    public static class EnemyManager
    {
        public static List<Enemy> Enemies { get; set; }
    }
}
