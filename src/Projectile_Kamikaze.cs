/*
 * An enemy blast that does not move: on each update it hits every player avatar closer than its
 * current radius, then grows, and removes itself once the radius reaches its limit.
 */
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Projectile_Kamikaze : ProjectileEntity
    {
        private float radius = 10;
        private float radiuslimit = 100;

        public Projectile_Kamikaze(EnemyEntity owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
        }

        public Projectile_Kamikaze(EnemyEntity owner, Vector2 location, float direction, float speed, float radiusLimit)
            : base(owner, location, direction, speed)
        {
            radiuslimit = radiusLimit;
        }

        public override void Update(GameTime gameTime)
        {
            float dis = 0;
            foreach (Entity ent in EntityManager.PlayerAvatars)
            {
                dis = Maths.distance(ent.Location, Location);

                // Strictly closer than the radius; an avatar that stays inside is hit again on
                // each update.
                if (dis < radius) ent.OnHit();
            }

            // Grows by a hundredth of the limit: with the default 100 it adds 1 from 10, so it
            // ends after 90 updates.
            radius += radiuslimit / 100;
            if (radius >= radiuslimit) EntityManager.Remove(this);
        }
    }
}
