using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// A class for the projectile shot used within the game.
    /// This entity has everything needed for the projectile shot.
    /// </summary>
    public class ProjectileEntity : Entity
    {
        /// <summary>
        /// Allows us to set the owner to the projectile, the owner being the player.
        /// </summary>
        public Player Owner;
        /// <summary>
        /// As in EnemyProjectileEntity, at most one of Owner and Enemy is set, and both stay null
        /// for the location-only constructor.
        /// </summary>
        public EnemyEntity Enemy;

        /// <summary>
        /// A constructor for the projectileWeaponEntity.
        /// </summary>
        /// <param name="owner">The owner of the projectile, the owner being the player.</param>
        /// <param name="location">Where the projectile is going to be.</param>
        /// <param name="direction">The direction the projectile is going.</param>
        /// <param name="speed">The speed of the projectile going.</param>
        public ProjectileEntity(Player owner, Vector2 location, float direction, float speed)
        {
            Owner = owner;
            Location = location;
            Direction = direction;
            Speed = speed;
            // Every constructor starts with the "pFire" animation; subclasses either replace it or
            // reuse it before centring.
            AnimationFlyWeight = new AnimationFlyWeight("pFire");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public ProjectileEntity(EnemyEntity owner, Vector2 location, float direction, float speed)
        {
            Enemy = owner;
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("pFire");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public ProjectileEntity(Vector2 location, float direction, float speed)
        {
            Location = location;
            Direction = direction;
            Speed = speed;
            AnimationFlyWeight = new AnimationFlyWeight("pFire");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public ProjectileEntity(Player owner, Vector2 location)
        {
            Owner = owner;
            Location = location;
            Direction = 0f;
            Speed = 0f;
            AnimationFlyWeight = new AnimationFlyWeight("pFire");
            AnimationFlyWeight.gotoAnim("Shoot", false);
        }

        public virtual void OnHit(EnemyEntity hitEnemy, GameTime gameTime)
        {
        }

        public override void Update(GameTime gameTime)
        {

            base.Update(gameTime);
        }

        /// <summary>
        /// Activates the projectile.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
        }
    }
}
