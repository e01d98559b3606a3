// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices.SignedInGamer, which MonoGame does not
// have. Nobody can sign in on these machines, so it is never created.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A gamer signed in on one controller slot.
    /// </summary>
    public sealed class SignedInGamer : Gamer
    {
        private SignedInGamer()
        {
        }
    }
}
