/*
 * A meteor fragment projectile whose animation comes from the image name passed in; GravLVL2 and
 * GravLVL3 pass a different piece name for each fragment. It spins at RotationSpeed radians per
 * second, building Rotation in Update and drawing with it, and it leaves hits and movement to
 * ProjectileEntity.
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
    public class Projectile_MeteorBreak : ProjectileEntity
    {
        public Projectile_MeteorBreak(Player owner, Vector2 location, float direction, float speed, string image) : base (owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight(image);
        }

        public float Rotation;
        public float RotationSpeed = 2.0106194f;


        public override void OnHit()
        {
            base.OnHit();
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            Rotation += RotationSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public override void Draw(GameTime gameTime)
        {
            AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Color.White, 1, Rotation);
        }
    }
}
