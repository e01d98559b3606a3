/*
 * Defines a projectile that copies an enemy's animation and is pulled back toward the owner's
 * firing point like a tether. Each update adds a pull that grows with distance to the current
 * velocity, caps the speed at 30, moves, and places Tandem particles every 40 units along the line
 * from the firing point to the projectile. Draw turns the sprite to face the owner and draws a
 * spark animation over it, scaled to the enemy sprite's larger side.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_Tandem : ProjectileEntity
    {
        AnimationFlyWeight holdSpark;
        public float rotation;        
        SoundEffect flamethrower;
        SoundEffectInstance fti;
        public float scale = 1;
        public Projectile_Tandem(Player owner, Vector2 location, AnimationFlyWeight EnemyFlyWeight)
            : base(owner, location)
        {            
            AnimationFlyWeight = new AnimationFlyWeight(EnemyFlyWeight);
            holdSpark = new AnimationFlyWeight("Projectile_TandemHold");
            holdSpark.gotoAnim("Spark", true);
            holdSpark.FrameSpeed = 0.01f;
            flamethrower = GameManager._Content.Load<SoundEffect>("Sounds\\TESLA1");
            fti = flamethrower.CreateInstance();

            float maxSize = 0;
            if (EnemyFlyWeight.Dimensions.X > EnemyFlyWeight.Dimensions.Y)
                maxSize = EnemyFlyWeight.Dimensions.X;
            else
                maxSize = EnemyFlyWeight.Dimensions.Y;

            // The larger side divided by 64, so a sprite 128 by 96 gives a scale of 2.
            scale = maxSize / 64;
        }
        public override void Update(GameTime gameTime)
        {
            
            Vector2 velocity = Maths.pointOnACircle(Speed, Direction);
            float distance = Maths.distance(Owner.Avatar.FiringLocation, Location + AnimationFlyWeight.SpriteMiddle);
            float rotation = Maths.angle(Location + AnimationFlyWeight.SpriteMiddle, Owner.Avatar.FiringLocation);
            // The pull is 1% of the distance per update, so at 500 units it adds 5 toward the
            // firing point.
            float newspeed = 0.01f * distance;
            Vector2 followplayer = Maths.pointOnACircle(newspeed, rotation);
            Vector2 newVelocity = velocity + followplayer;
            // Speed and direction are rebuilt from the summed velocity vector, so the inherited
            // fields carry the combined motion.
            Speed = Maths.distance(Location, Location + newVelocity);
            Direction = Maths.angle(Location, Location + newVelocity);
            // The cap comes after Direction is set, so only the size of the step is limited and
            // the heading is kept.
            if (Speed > 30)
                Speed = 30;

            holdSpark.Update(gameTime, 1);
            Location += Maths.pointOnACircle(Speed, Direction);
               float Distance = 0;
            Vector2 P1 =Owner.Avatar.FiringLocation;
            Vector2 P2 = Location + AnimationFlyWeight.SpriteMiddle;
            Vector2.Distance(ref P1, ref P2, out Distance);
            Vector2 V = P1 - P2;
            V.Normalize();
            int quality = 40;
           
               int D = quality;
                // Starts 40 units out, so at a distance of 130 the particles go at 40, 80 and 120.
                while (D < Distance)
                {
                    GameManager.Tandem_ParticleSystem.AddParticles(Owner.Avatar.FiringLocation-Vector2.Multiply(V,D)); 
                    D += quality;
                }
            
            
        }
        public override void Draw(GameTime gameTime)
        {            
            rotation = Maths.angle(Location + AnimationFlyWeight.SpriteMiddle, Owner.Avatar.FiringLocation) + MathHelper.PiOver2;
            AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Microsoft.Xna.Framework.Color.White, 1, rotation);
            holdSpark.Draw(gameTime, Location, SpriteEffects.None, 1, Microsoft.Xna.Framework.Color.White, scale);
        }

        public override void OnHit()
        {
        
        }
    }
}
