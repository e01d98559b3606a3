/*
 * A spinning meteor projectile that adds meteor and smoke particles at its location every update.
 * On its first hit it splits into four Projectile_MeteorBreak fragments, each with its own Lvl3
 * piece image, a random angle and speed 3. The sprite is shifted left by its middle x so the spawn
 * x lands at its centre. Rotation builds by RotationSpeed per second and is used by Draw.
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
    public class Projectile_GravLVL3 : ProjectileEntity
    {
        public Projectile_GravLVL3(Player owner, Vector2 location, float direction, float speed) : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_MeteorLvl1");
            Location.X -= AnimationFlyWeight.SpriteMiddle.X;
        }

        public float Rotation;
        public float RotationSpeed = 2.0106194f;
        /// <summary>
        /// Set after the split, so later OnHit calls run only the base hit and spawn nothing.
        /// </summary>
        bool MeteorHasBroken = false;


        public override void OnHit()
        {
            base.OnHit();
            if (!MeteorHasBroken)
            {

                // Each fragment draws its own angle as Math.PI times randomFloat(2), so the four
                // pieces scatter independently.
                Projectile_MeteorBreak PMB = new Projectile_MeteorBreak(Owner, Location, (float)(Math.PI * Maths.randomFloat(2)), 3, "Projectile_MeteorLvl3Break1");
                Projectile_MeteorBreak PMB2 = new Projectile_MeteorBreak(Owner, Location, (float)(Math.PI * Maths.randomFloat(2)), 3, "Projectile_MeteorLvl3Break2");
                Projectile_MeteorBreak PMB3 = new Projectile_MeteorBreak(Owner, Location, (float)(Math.PI * Maths.randomFloat(2)), 3, "Projectile_MeteorLvl3Break3");
                Projectile_MeteorBreak PMB4 = new Projectile_MeteorBreak(Owner, Location, (float)(Math.PI * Maths.randomFloat(2)), 3, "Projectile_MeteorLvl3Break4");

                // All four share ID 1002, the same value GravLVL2 gives its fragments.
                PMB.ID = 1002;
                PMB2.ID = 1002;
                PMB3.ID = 1002;
                PMB4.ID = 1002;

                EntityManager.AddProjectileEntity(PMB);
                EntityManager.AddProjectileEntity(PMB2);
                EntityManager.AddProjectileEntity(PMB3);
                EntityManager.AddProjectileEntity(PMB4);
                MeteorHasBroken = true;
            }
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            GameManager.Meteor_ParticleSystem.AddParticles(Location, Owner);
            GameManager.MeteorSmoke_ParticleSystem.AddParticles(Location, Owner);
            // At 2.0106194 radians per second, one second of updates turns the sprite by about
            // 2.01 radians.
            Rotation += RotationSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public override void Draw(GameTime gameTime)
        {
            AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1, Color.White, 1, Rotation);
        }
    }
}
