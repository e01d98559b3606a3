// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices.Gamer, which MonoGame does not have.
// There is no Xbox LIVE or profile sign-in on these machines, so nobody is ever signed in.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A gamer profile. No profile exists on this machine, so no instance is ever made and every
    /// slot of SignedInGamers is empty.
    /// </summary>
    public abstract class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        /// <summary>
        /// The gamers signed in on each controller slot; every slot answers null.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        /// <summary>
        /// The profile's display name.
        /// </summary>
        public string Gamertag { get; }
    }
}
