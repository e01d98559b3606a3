using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// A class for the projectile shot used within the game.
    /// This entity has everything needed for the projectile shot.
    /// </summary>
    public class EnemyProjectileEntity : Entity
    {
        /// <summary>
        /// Allows us to set the owner to the projectile, the owner being the player.
        /// </summary>
        public Player Owner;
        /// <summary>
        /// Each constructor sets at most one of Owner and Enemy; the location-only constructor
        /// leaves both null, so code reading either must allow for null.
        /// </summary>
        public EnemyEntity Enemy;

        /// <summary>
        /// A constructor for the projectileWeaponEntity.
        /// </summary>
        /// <param name="owner">The owner of the projectile, the owner being the player.</param>
        /// <param name="location">Where the projectile is going to be.</param>
        /// <param name="direction">The direction the projectile is going.</param>
        /// <param name="speed">The speed of the projectile going.</param>
        public EnemyProjectileEntity(Player owner, Vector2 location, float direction, float speed)
        {
            Owner = owner;
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("EnemyProjectile");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public EnemyProjectileEntity(EnemyEntity owner, Vector2 location, float direction, float speed)
        {
            Enemy = owner;
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("EnemyProjectile");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public EnemyProjectileEntity(Vector2 location, float direction, float speed)
        {
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("EnemyProjectile");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        /// <summary>
        /// Stationary: direction and speed are both 0.
        /// </summary>
        public EnemyProjectileEntity(Player owner, Vector2 location)
        {
            Owner = owner;
            Location = location;
            Direction = 0f;
            Speed = 0f;
            AnimationFlyWeight = new AnimationFlyWeight("EnemyProjectile");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        /// <summary>
        /// Does nothing here; subclasses override it to react to a hit.
        /// </summary>
        public virtual void OnHit(EnemyEntity hitEnemy, GameTime gameTime)
        {
        }

        /// <summary>
        /// Activates the projectile.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
        }
        public override void Update(GameTime gameTime)
        {

            base.Update(gameTime);
            // Particles are emitted every update at the sprite centre, using the location as it
            // stands after base.Update.
            GameManager.EnemyPlasma_ParticleSystem.AddParticles(Location + this.AnimationFlyWeight.SpriteMiddle);
          
        }
    }
}
