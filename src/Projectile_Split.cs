/*
 * Defines a plain projectile that centres its sprite on the given location; its constructor takes
 * speed before direction and swaps them for the base call.
 */
using Microsoft.Xna.Framework;
namespace DvS
{
    public class Projectile_Split : ProjectileEntity
    {
         public Projectile_Split(Player owner, Vector2 location, float speed, float direction)
            : base(owner, location, direction, speed)
        {
             AnimationFlyWeight = new AnimationFlyWeight("Projectile_Split");
             Location = Location - AnimationFlyWeight.SpriteMiddle;
        }
    }
}
