/*
 * Defines a turret that, after its base update, fires a plain projectile at speed 10 toward the
 * nearest collidable enemy every 0.2 seconds, while keeping a looping turret sound playing.
 * Distance is measured from its spawn point to each enemy's sprite centre, and enemies 5000 or
 * more away are ignored. After seven seconds it calls its hit handler, which removes it, and stops
 * the sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_Turret : ProjectileEntity
    {
        double TurretCooldown = 0.2;
        double SelfDestructTimer = 7;
        /// <summary>
        /// Fixed at the spawn point and used for distances and the shot's origin, while the aim
        /// angle is taken from Location.
        /// </summary>
        Vector2 TurretsLocation = new Vector2();
        SoundEffect flamethrower;
        SoundEffectInstance fti;
        public Projectile_Turret(Player owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("TurretCrystal");
            TurretsLocation = location;
            flamethrower = GameManager._Content.Load<SoundEffect>("Sounds\\Turret");
            fti = flamethrower.CreateInstance();
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (TurretCooldown > 0)
                TurretCooldown -= gameTime.ElapsedGameTime.TotalSeconds;
            if (SelfDestructTimer > 0)
                SelfDestructTimer -= gameTime.ElapsedGameTime.TotalSeconds;

            if (TurretCooldown <= 0)
            {
                bool foundTarget = false;
                // The turret itself stands for "no target", and the check after the loop compares
                // against it.
                Entity target = this;
                float distanceToEnemies = 5000;
                if (foundTarget == false)
                {
                    for (int i = 0; i != EntityManager.Enemies.Count; i++)
                    {
                        if (EntityManager.Enemies[i].Collidable == true)
                        {
                            float distanceToEnemy = Maths.distance(TurretsLocation, EntityManager.Enemies[i].Location + EntityManager.Enemies[i].AnimationFlyWeight.SpriteMiddle);
                            if (distanceToEnemy < distanceToEnemies)
                            {
                                target = EntityManager.Enemies[i];
                                distanceToEnemies = distanceToEnemy;
                            }

                        }
                    }

                }
                if (target != this)
                {
                    foundTarget = true;
                    // The angle from AngleToTarget is converted from degrees to radians before it
                    // is used as the shot's direction.
                    float angleToTarget = ExtentionMethods.DegreeToRadian(Maths.AngleToTarget(Location, target.Location + target.AnimationFlyWeight.SpriteMiddle));
                    EntityManager.AddProjectileEntity(new ProjectileEntity(Owner, TurretsLocation + AnimationFlyWeight.SpriteMiddle, angleToTarget, 10) { ID = 7565 });
                    GameManager._audio.PlaySound("EnemyFire1", 0.5f);
                    // The cooldown resets only when a shot fires, so with no enemy in range the
                    // turret searches again on every update.
                    TurretCooldown = 0.2;
                }             
            }

            if (SelfDestructTimer <= 0)
            {
               
                OnHit();
                // The sound is stopped with the removal and not started again.
                fti.Stop();
            }
            else if (fti.State == SoundState.Stopped)
            {
                // While the timer is still running, a stopped sound restarts, looping at volume
                // 0.4.
                fti.Volume = 0.4f;
                if (fti.IsLooped == false)
                    fti.IsLooped = true;
                fti.Play();
            }
        }
        public override void OnHit()
        {
            EntityManager.Remove(this);
        }

        public override void Draw(GameTime gameTime)
        {
                base.Draw(gameTime);
        }

    }
}
