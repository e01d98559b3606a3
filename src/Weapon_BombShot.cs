using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_BombShot : Weapon
    {
        /// <summary>
        /// Boolean which determines whether we're gathering, or have found a set of enemies to sling.
        /// </summary>
        public bool hasEnemies;
        /// <summary>
        /// Determines whether the weapon is currently gathering enemies.
        /// </summary>
        public bool gather; 
        public int enemies; //---> Number of enemies collected.
        public int gathered; //---> How many collected enemies have reached the player.

        private List<Projectile_BombRelease> projectiles;


        public Weapon_BombShot(Player owner) : base(owner)
        {
            this.Cooldown = 0.8;
            this.projectiles = new List<Projectile_BombRelease>();
            this.isActive = false;
        }

        public override void Update(GameTime gameTime)
        {
            // Every gathered enemy still drawn is steered toward the firing point and speeds up by
            // 50 per second until it is within 24 units.
            foreach (Projectile_BombRelease enemyProjectiles in projectiles)
            {
                if (enemyProjectiles.draw)
                {
                    enemyProjectiles.Direction = Maths.angle(enemyProjectiles.Location + enemyProjectiles.AnimationFlyWeight.SpriteMiddle,
                                                            this.Owner.Avatar.FiringLocation - enemyProjectiles.AnimationFlyWeight.SpriteMiddle);    
                    enemyProjectiles.Speed += 50 * (float)gameTime.ElapsedGameTime.TotalSeconds;
                   
                    if (Maths.distance(enemyProjectiles.Location + enemyProjectiles.AnimationFlyWeight.SpriteMiddle,
                                       this.Owner.Avatar.FiringLocation - enemyProjectiles.AnimationFlyWeight.SpriteMiddle) < 24)
                    {
                        enemyProjectiles.draw = false; 
                        // A captured projectile is parked off screen and hidden, so it stays in
                        // the list and is not removed, ready to be thrown later.
                        enemyProjectiles.Location = new Vector2(-1000, -1000);
                        this.gathered++;
                    }
                }
            }
        }
        public override void UnEquip()
        {
            this.hasEnemies = false; this.gather = false;
            this.enemies = 0; this.gathered = 0;

            // The spread starts at 1.4 pi radians and steps 0.1 pi per projectile, so three
            // projectiles go out at 1.4, 1.5 and 1.6 pi; two use a 0.2 pi step (1.4 and 1.6 pi)
            // and one goes out alone at 1.5 pi.
            float i = 1.4f;
            float adder = 0.1f;
            if (projectiles.Count == 2)
                adder = 0.2f;
            if (projectiles.Count == 1)
                i = 1.5f;

            foreach (Projectile_BombRelease proj in projectiles)
            {
                proj.Location = Owner.Avatar.FiringLocation - proj.AnimationFlyWeight.SpriteMiddle;
                proj.Direction = (float)(Math.PI * i);
                i += adder;
                proj.Speed = 15;
                proj.draw = true;
                proj.suckedIn = false;

            }
            // Clearing the list releases ownership; the thrown projectiles keep flying under their
            // own logic.
            projectiles.Clear();
            hasEnemies = false;
        }
        public override void KeyPress()
        {
            if (hasEnemies == true)
            {

                // Throwing is held back until every collected enemy has reached the player; until
                // then the press does nothing.
                if (this.gathered >= projectiles.Count)
                {
                    float i = 1.4f ;
                    float adder = 0.1f;
                    if (projectiles.Count == 2)
                        adder = 0.2f;
                    if (projectiles.Count == 1)
                        i = 1.5f;

                    foreach (Projectile_BombRelease proj in this.projectiles)
                    {
                        proj.Location = this.Owner.Avatar.FiringLocation - proj.AnimationFlyWeight.SpriteMiddle;
                        proj.Direction = (float)(Math.PI * i);
                        i += adder;
                        proj.Speed = 15;
                        proj.draw = true;
                        proj.suckedIn = false;
                        
                    }
                    projectiles.Clear();
                    hasEnemies = false;
                }
            }
            else
            {
                // Starting a gather resets both counters so that counts from an earlier volley do
                // not carry over.
                this.isActive = this.gather = true;
                this.enemies = 0; this.gathered = 0;
            }

        }
        /// <summary>
        /// Collects enemies in a gravity radius.(As of right now, it first collects them in a small radius, for satisfying firing)
        /// </summary>
        public override void KeyDown()
        {
            if (this.gather == true)
            {
                // Keys are distances, so iterating Values handles candidates nearest first.
                SortedDictionary<float, Entity> distOrder = new SortedDictionary<float, Entity>(); //Instance of SortedDictionary<K,V>
                float dist, angle; //this is for use of determining distance and angle between the player and enemies
                foreach (Entity enemies in EntityManager.Enemies)
                {
                    dist = Maths.distance(Owner.Avatar.FiringLocation, enemies.Location + enemies.AnimationFlyWeight.SpriteMiddle);
                    angle = Maths.angle(Owner.Avatar.FiringLocation, enemies.Location + enemies.AnimationFlyWeight.SpriteMiddle);

                    // Check whether the enemy is close enough, and in the arc of aiming.
                    if (dist < 200 && angle > -(Math.PI * 3.0 / 4.0) && angle < -(Math.PI / 4.0) && this.enemies < 3)
                    {
                        if (distOrder.ContainsKey(dist)) 
                        {
                            // Only a single jitter is applied, so a second collision on the
                            // jittered value would still make Add throw.
                            dist += 0.01f * (float)Maths.random.NextDouble(); // Add a small number to the distance so we do not lose any entities with the same distance each other.
                        } 
                        // An enemy already dragged was collected on an earlier frame.
                        if (enemies.isGettingDragged() == false)
                        {
                            distOrder.Add(dist, enemies);
                        }

                    }
                }
                foreach (Entity a in distOrder.Values)
                {
                    dist = Maths.distance(Owner.Avatar.FiringLocation, a.Location + a.AnimationFlyWeight.SpriteMiddle); // The distance between the player and the enemy
                    angle = Maths.angle(Owner.Avatar.FiringLocation, a.Location + a.AnimationFlyWeight.SpriteMiddle); // The angle between the player and the enemy

                    // Check whether the enemy is close enough, and in the arc of aiming.
                    if (dist < 200 && angle > -(Math.PI * 3.0 / 4.0) && angle < -(Math.PI / 4.0) && this.enemies < 3)
                    {
                        // Direction is the reversed angle, pointing from the enemy back toward the
                        // player.
                        Projectile_BombRelease ActualProjectile = new Projectile_BombRelease(this.Owner, a.Location, a.AnimationFlyWeight, angle + (float)Math.PI);
                        EntityManager.Add(ActualProjectile);
                        a.OnHit(this.Owner);
                        // Marking the collected enemy as dragged keeps it from being collected
                        // again on later frames.
                        a.setGetDragged(true);
                        this.enemies += 1;
                        this.projectiles.Add(ActualProjectile);
                        this.hasEnemies = true;

                        // Stops at three even if more candidates passed the first filter; those
                        // stay free to be collected later.
                        if (this.enemies >= 3)
                        {
                            break;
                        }
                    }
                }
            }
        }

        public override void KeyReleased()
        {
            // Releasing the key ends gathering; anything already collected stays until KeyPress
            // throws it or UnEquip releases it.
            this.isActive = this.gather = false;
        }
    }
}
