/*
 * Enemy subclass whose constructor is empty and adds no members.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class EnemyType1 : Enemy
    {
        public EnemyType1()
        {

        }
    }
}
