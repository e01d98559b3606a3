/*
 * An enemy flame projectile that flies like its base class, then removes itself from the
 * EntityManager after a quarter second of game time.
 */
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Projectile_EnemyFlame : ProjectileEntity
    {
        private float life = 0.25f;

        public Projectile_EnemyFlame(EnemyEntity owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
            Location -= AnimationFlyWeight.SpriteMiddle;
        }

        public override void Update(GameTime gameTime)
        {
            // Counted down in elapsed game time; at 60 updates a second it lasts 15 updates.
            life -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            base.Update(gameTime);

            if (life <= 0f)
                EntityManager.Remove(this);
        }
    }
}
