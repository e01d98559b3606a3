/*
 * Abstract base for input types. It has only a protected empty constructor, so it can only be
 * built as part of a subclass.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
#endregion

namespace DvS
{
    public abstract class Input
    {
        //placeholder.
        protected Input()
        {

        }
    }
}
