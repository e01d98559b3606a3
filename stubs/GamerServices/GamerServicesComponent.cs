// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices.GamerServicesComponent, which MonoGame
// does not have. There are no gamer services to pump on these machines, so it does nothing.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The game component that runs the gamer services; here it has no work.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
