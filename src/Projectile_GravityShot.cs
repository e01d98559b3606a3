/*
 * A spinning meteor projectile with the same sprite, centring, particle trail and rotation as the
 * GravLVL2 and GravLVL3 variants, but it never splits: OnHit only calls the base. Each Update adds
 * meteor and smoke particles at its location and advances Rotation by RotationSpeed times elapsed
 * seconds, and Draw uses that rotation.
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
    public class Projectile_GravityShot : ProjectileEntity
    {
        public Projectile_GravityShot(Player owner, Vector2 location, float direction, float speed) : base (owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_MeteorLvl1");
            Location.X -= AnimationFlyWeight.SpriteMiddle.X;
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
            GameManager.Meteor_ParticleSystem.AddParticles(Location, Owner);
            GameManager.MeteorSmoke_ParticleSystem.AddParticles(Location, Owner);
            Rotation += RotationSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public override void Draw(GameTime gameTime)
        {
            AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Color.White, 1, Rotation);
        }
    }
}
