/*
 * Enemy subclass whose constructor is empty and adds no members.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class BossType1 : Enemy
    {
        public BossType1()
        {
        }
    }
}
