using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// One frame of an AI routine: it moves and steers the enemy it is given. EnemyEntity.Update
    /// calls it instead of Pathing once the enemy has no path left to follow.
    /// </summary>
    public delegate void AIDelegate(EnemyEntity enemy, GameTime gameTime);
}
