/*
 * A projectile that stays where it spawns and expires on a timer unless Activate calls keep
 * extending it. After four activations it turns active and starts a separate 3 s countdown. When
 * either countdown runs out, isGone is set and OnHit runs the base hit handling and clears the
 * active state. While active with no Target, each frame moves every enemy and enemy projectile
 * within 200 units along the angle AngleToTarget gives between it and this projectile, and hits
 * those that come close.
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
    public class Projectile_BlackHole : ProjectileEntity
    {
        public Projectile_BlackHole(Player owner, Vector2 location, float direction, float speed) : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_BombShot");
            // Speed 0 keeps it at its spawn point whatever speed was passed in.
            Speed = 0;
        }

        private Entity Target;
        private bool isGone;
        private bool isActive;

        /// <summary>
        /// Seconds left before it expires; this starts at 1.5 and each Activate resets it to 2.
        /// </summary>
        public double timeToDisappear = 1.5;
        public double timeToDisappearWhenActive = 3;
        private int HitCount = 0;




        public override void OnHit()
        {
            // Only a countdown running out sets isGone, so any other OnHit call does nothing.
            // After it runs, the active timer is back at 3 s and the projectile is inactive.
            if (isGone)
            {
                base.OnHit();

                isGone = false;
                timeToDisappearWhenActive = 3;
                isActive = false;
            }
        }

        public override void Activate()
        {
            // From zero, the fourth call activates it and clears the count. While it is active,
            // calls still count up, so the first call after it deactivates can reactivate it at
            // once.
            HitCount++;
            timeToDisappear = 2;
            if (HitCount >= 4 && !isActive)
            {
                isActive = true;
                HitCount = 0;
            }
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // This countdown keeps running while active, so if hits stop resetting it, it can end
            // the active phase before the 3 s is up.
            timeToDisappear -= gameTime.ElapsedGameTime.TotalSeconds ;
            if (timeToDisappear <= 0)
            {
                isGone = true;
                OnHit();
            }


            if (isActive)
            {
                timeToDisappearWhenActive -= gameTime.ElapsedGameTime.TotalSeconds ;
                if (timeToDisappearWhenActive <= 0)
                {
                    isGone = true;
                    OnHit();
                }
                    if (Target == null)
                    {
                        for (int i = 0; i != EntityManager.Enemies.Count; i++)
                        {
                            float distance = Maths.distance(EntityManager.Enemies[i].Location, Location);
                            if (distance < 200)
                            {
                                // 0.017453292 is π/180, which turns AngleToTarget's degrees into
                                // radians, the same conversion DegreeToRadian does below. At 100
                                // units per second, a 1/60 s frame moves the enemy about 1.67
                                // units.
                                float angle = Maths.AngleToTarget(EntityManager.Enemies[i].Location, Location) * 0.017453292f;
                                EntityManager.Enemies[i].Location += Maths.pointOnACircle((float)(100 * gameTime.ElapsedGameTime.TotalSeconds), angle);
                                EntityManager.Enemies[i].Direction = ExtentionMethods.DegreeToRadian(Maths.AngleToTarget(EntityManager.Enemies[i].Location, Location));
                                // Each frame in range, an enemy's own speed is set to 5, and a
                                // projectile's to 7.
                                EntityManager.Enemies[i].Speed = 5;

                                // Within 40 units an enemy takes OnHit every frame, credited to
                                // this projectile's Owner; enemy projectiles use 50 units and the
                                // argument-free OnHit.
                                if (distance < 40)
                                {
                                    EntityManager.Enemies[i].OnHit(gameTime, Owner);
                                }
                            }

                        }

                        for (int i = 0; i != EntityManager.EnemyProjectiles.Count; i++)
                        {
                            float distance = Maths.distance(EntityManager.EnemyProjectiles[i].Location, Location);
                            if (distance < 200)
                            {
                                float angle = Maths.AngleToTarget(EntityManager.EnemyProjectiles[i].Location, Location) * 0.017453292f;
                                EntityManager.EnemyProjectiles[i].Location += Maths.pointOnACircle((float)(100 * gameTime.ElapsedGameTime.TotalSeconds), angle);
                                EntityManager.EnemyProjectiles[i].Direction = ExtentionMethods.DegreeToRadian(Maths.AngleToTarget(EntityManager.EnemyProjectiles[i].Location, Location));
                                EntityManager.EnemyProjectiles[i].Speed = 7;

                                if (distance < 50)
                                {
                                    EntityManager.EnemyProjectiles[i].OnHit();
                                }
                            }
                        }

                    } else
                    {
                        // With a Target set, only that entity is moved, with no hit and no speed
                        // change.
                        float distance = Maths.distance(Target.Location, Location);
                        if (distance < 200)
                        {
                            float angle = Maths.AngleToTarget(Target.Location, Location) * 0.017453292f;
                            Target.Location += Maths.pointOnACircle((float)(100 * gameTime.ElapsedGameTime.TotalSeconds), angle);
                        }
                        
                    }
            }
        }
    }
}
