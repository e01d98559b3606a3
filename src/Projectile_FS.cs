/*
 * A projectile that uses the meteorFS animation and otherwise behaves as ProjectileEntity: its
 * OnHit and Update overrides only call the base versions, and it keeps the base Draw.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace DvS
{
    public class Projectile_FS : ProjectileEntity
    {
        public Projectile_FS(Player owner, Vector2 location, float direction, float speed) : base (owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("meteorFS");
        }

        public override void OnHit()
        {
            base.OnHit();
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
