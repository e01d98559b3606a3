/*
 * Sets up a particle effect that draws one acid particle per request. The particle is scaled to
 * 0.3, blended additively, lives a tenth of a second and is placed 15 pixels right of and below
 * the requested point. The base ParticleSystem reads the fields set in InitializeConstants and
 * calls InitializeParticle for each particle it spawns.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
   public class AcidShield_ParticleSystem : ParticleSystem
   {
       public AcidShield_ParticleSystem(Game1 game, int howManyEffects)
           : base(game, howManyEffects)
       {
       }

       /// <summary>
       /// Each min/max pair set here is equal, so there is no random spread between them. DrawOrder
       /// 100 sets where this component draws relative to other drawable components.
       /// </summary>
       protected override void InitializeConstants()
       {
           textureFilename = "particles//weaponAcid";
           minInitialSpeed = 0;
           maxInitialSpeed = 0;
           minAcceleration = -1100;
           maxAcceleration = -1100;
           minLifetime = 0.1f;
           maxLifetime = 0.1f;
           minScale = 0.3f;
           maxScale = 0.3f;
           minNumParticles = 1;
           maxNumParticles = 1;
           blendState = BlendState.Additive;
           DrawOrder = 100;
       }

       protected override void InitializeParticle(Particle p, Vector2 where, Player owner)
       {

           // The direction stays the zero vector, so speed * direction and acceleration *
           // direction are both zero and the particle does not move despite the -1100
           // acceleration.
           Vector2 direction = new Vector2();
           where.X += 15;
           where.Y += 15;
           // How fast will it move?
           float speed = Maths.RandomBetween(minInitialSpeed, maxInitialSpeed);

           // How fast will it accelerate?
           float acceleration = Maths.RandomBetween(minAcceleration, maxAcceleration);

           // How long will the particle burn?
           float lifetime = Maths.RandomBetween(minLifetime, maxLifetime);

           // How big will the particle be?
           float scale = Maths.RandomBetween(minScale, maxScale);

           // How fast will the particle rotate?
           float rotationSpeed = Maths.RandomBetween(minRotationSpeed, maxRotationSpeed);

           // Initialize the particle.
           p.Initialize(where, speed * direction, acceleration * direction, lifetime, scale, rotationSpeed, owner);
       }
   }
}
