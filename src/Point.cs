/*
 * Declares an empty value type named Point in the game's namespace.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework.Input;



namespace DvS

{
    public struct Point

    {

    }

}
