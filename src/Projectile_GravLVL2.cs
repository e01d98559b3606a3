/*
 * A spinning meteor projectile that adds meteor and smoke particles at its location every update.
 * On its first hit it splits into two Projectile_MeteorBreak fragments that fly off at random
 * angles with speed 3. The sprite is shifted left by its middle x so the spawn x lands at its
 * centre. Rotation grows by RotationSpeed times elapsed seconds, and Draw uses it.
 */
#region Using Statements
using System;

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
    public class Projectile_GravLVL2 : ProjectileEntity
    {
        public Projectile_GravLVL2(Player owner, Vector2 location, float direction, float speed) : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_MeteorLvl1");
            Location.X -= AnimationFlyWeight.SpriteMiddle.X;
        }

        public float Rotation;
        /// <summary>
        /// In radians per second; e.g. after 0.5 s, Rotation is about 1.005.
        /// </summary>
        public float RotationSpeed = 2.0106194f;
        bool MeteorHasBroken = false;


        public override void OnHit()
        {
            // The base hit runs on every call, but MeteorHasBroken limits the split to the first
            // one.
            base.OnHit();
            if (!MeteorHasBroken)
            {

                Projectile_MeteorBreak PMB = new Projectile_MeteorBreak(Owner, Location, (float)(Math.PI * Maths.randomFloat(2)), 3, "Projectile_MeteorLvl2Break1");
                PMB.ID = 1002;
                Projectile_MeteorBreak PMB2 = new Projectile_MeteorBreak(Owner, Location, (float)(Math.PI * Maths.randomFloat(2)), 3, "Projectile_MeteorLvl2Break2");
                // Both fragments get ID 1002.
                PMB2.ID = 1002;

                EntityManager.AddProjectileEntity(PMB);
                EntityManager.AddProjectileEntity(PMB2);
                MeteorHasBroken = true;

            }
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
