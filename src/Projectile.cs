/*
 * Declares an empty projectile class with only a parameterless constructor and no state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Projectile
    {
        public Projectile()
        {

        }
    }
}
