/*
 * Configures a short-lived additive particle system for the disk weapon, whose particles stay
 * still at a fixed offset from the spawn point. InitializeConstants sets the ranges, and
 * InitializeParticle fills each particle without calling the base initializer.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace DvS
{
    public class DiskShot_ParticleSystem : ParticleSystem
    {

        public DiskShot_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//diskWeaponParticle";

            minInitialSpeed = 0;
            maxInitialSpeed = 0;
            minAcceleration = 0;
            maxAcceleration = 0f;
            minLifetime = .2f;
            maxLifetime = .2f;

            minScale = 1f;
            maxScale = 1f;

            minNumParticles = 1;
            // One or two particles per effect, each living 0.2 seconds at scale 1.
            maxNumParticles = 2;

            blendState = BlendState.Additive;
            DrawOrder = 100;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            // This stays the zero vector, so the velocity and acceleration passed below are zero
            // whatever the speed ranges hold. The spawn point is then shifted 33 pixels right and
            // 33 down.
            Vector2 direction = new Vector2();
            where.X += 33;
            where.Y += 33;

            //randomize start conditions
            float thisSpeed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float thisAcceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float thisLifetime = Maths.RandomBetween(minLifetime, maxLifetime);
            float thisScale = Maths.RandomBetween(minScale, maxScale);

            // Rotation speed bounds are not set in InitializeConstants, so this draws from
            // whatever values the base class left in them.
            float thisRotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);
            p.Initialize(
                where, thisSpeed * direction, thisAcceleration * direction, thisLifetime, thisScale, thisRotationSpeed, owner);
        }
    }
}
