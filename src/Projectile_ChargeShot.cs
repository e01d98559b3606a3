/*
 * Defines a charge shot that shows a shieldsplosion animation at a fixed offset from the owner's
 * firing point, plays a charge sound once when it is created, does nothing on a hit and removes
 * itself after two seconds.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_ChargeShot : ProjectileEntity
    {

        Vector2 FigureOutLocation = new Vector2();
        public float Rotation;
        public float RotationSpeed = MathHelper.TwoPi;
        
            public Projectile_ChargeShot(Player owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {

            FigureOutLocation = Owner.Avatar.FiringLocation;
            FigureOutLocation.Y -= 120;
            // The passed location is overwritten, so the animation's corner sits 182 units left of
            // and 120 units above the firing point.
            FigureOutLocation.X -= 182;

            Location = FigureOutLocation;
            AnimationFlyWeight = new AnimationFlyWeight("Shieldsplosion");
            AnimationFlyWeight.gotoAnim("Shieldsplosion", true);
            GameManager._audio.PlaySound("Charge_Shot_Louder", 1.0f);
        }
        public override void OnHit()
        {
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
        public float life = 2;
        public override void Update(GameTime gameTime)
        {
           
            base.Update(gameTime);
            life -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Removal happens on the first update after two seconds of game time have passed.
            if(life<=0)
            {
                EntityManager.Remove(this);
                
            }
        }
    }
}
