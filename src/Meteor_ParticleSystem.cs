/*
 * Configures the meteor trail particle system: one or two particles per call, speeds of 10 to 12,
 * lifetimes of .1 to .2, scale 1 to 2 and additive blending. Its draw order of 100 places it
 * before the particle systems set to 200.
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
    public class Meteor_ParticleSystem : ParticleSystem
    {
        public Meteor_ParticleSystem(Game1 game, int howManyEffects) : base(game, howManyEffects)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = "particles//fireball_explosion";

            minInitialSpeed = 10;
            maxInitialSpeed = 12;
            minAcceleration = -10;
            maxAcceleration = -20;
            minLifetime = .1f;
            maxLifetime = .2f;
            minScale = 1f;
            maxScale = 2f;

            minNumParticles = 1;
            maxNumParticles = 2;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            blendState = BlendState.Additive;

            DrawOrder = 100;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
        {
            // Each particle's direction is drawn from an arc between 1.4π and 1.6π radians,
            // centred on 1.5π.
            Vector2 direction = PickRandomDirectionArc(MathHelper.Pi * 1.4f, MathHelper.Pi * 1.6f);
            float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);
            float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);
            float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);

            float scale = Maths.RandomBetween(minScale, maxScale);

            float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

            where.Y += 15;
            where.X += 40;
            p.Initialize(where, speed * direction, acceleration * direction, lifetime, scale, rotationSpeed, owner);
        }
    }
}
