/*
 * Static holder for a private current-menu index and a private list of Menu objects.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace DvS
{
    public static class MenuManager
    {
        private static int CurrentMenu { get; set; }
        private static List<Menu> Menus { get; set; }
    }
}
