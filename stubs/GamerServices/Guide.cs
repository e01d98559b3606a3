// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices.Guide, which MonoGame does not have.
// There is no system sign-in screen on these machines.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The system overlay screens.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// Would open the sign-in screen; there is none here, so nothing is shown and nobody
        /// signs in.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }
    }
}
