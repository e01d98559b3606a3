// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices.SignedInGamerCollection, which MonoGame
// does not have. Nobody is signed in on these machines, so every slot is empty.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The signed-in gamers by controller slot.
    /// </summary>
    public sealed class SignedInGamerCollection
    {
        /// <summary>
        /// The gamer signed in on the slot; always null, so callers use their own fallback name.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }
}
