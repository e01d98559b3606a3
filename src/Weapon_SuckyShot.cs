/*
 * Pulls weak enemies in front of the player into bombs it holds and then fires them out in a fan.
 * KeyPress with nothing held opens gathering. Each KeyDown while gathering scans the enemies in a
 * cone up to 400 units away: grabbable enemies with health at most 1 are taken, each one giving a
 * Projectile_BombRelease that Update draws back to the player, and the other enemies are hit. Once
 * every bomb has arrived KeyPress fires them, UnEquip also fires them, and KeyReleased ends
 * gathering. The number held is capped by the weapon level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class Weapon_SuckyShot : Weapon
    {
        /// <summary>
        /// Set once a bomb has been made; it switches KeyPress from gathering to firing.
        /// </summary>
        public bool hasEnemies;
        public bool gather;
        /// <summary>
        /// Enemies taken in this gathering, capped at the weapon level.
        /// </summary>
        public int enemies;

        /// <summary>
        /// Bombs that have reached the player; KeyPress fires only once this reaches the list size.
        /// </summary>
        public int gathered;

        /// <summary>
        /// Bombs held by the weapon, in the order they were made.
        /// </summary>
        private List<Projectile_BombRelease> projectiles;

        private Vector2 where = new Vector2();

        public Weapon_SuckyShot(Player owner)
            : base(owner)
        {
            Cooldown = .8;

            projectiles = new List<Projectile_BombRelease>();
            this.isActive = false;
        }

        public override void Update(GameTime gameTime)
        {
            for (int i = 0; i != projectiles.Count; i++)
            {
                // draw marks a bomb still flying back; bombs that have arrived clear it and are
                // skipped.
                if (projectiles[i].draw)
                {
                    projectiles[i].Collidable = false;
                    // Each bomb is aimed from its centre at the firing location shifted by its
                    // sprite middle, and it stays non-collidable on the way.
                    projectiles[i].Direction = Maths.angle(
                        projectiles[i].Location + projectiles[i].AnimationFlyWeight.SpriteMiddle,
                        Owner.Avatar.FiringLocation - projectiles[i].AnimationFlyWeight.SpriteMiddle);
                    // Speed rises by 50 per second of travel, so after 2 s a bomb has gained 100.
                    projectiles[i].Speed += 50 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // Within 24 units a bomb counts as caught: it is hidden, parked at -1000,
                    // -1000 and added to gathered.
                    if (Maths.distance(
                        projectiles[i].Location + projectiles[i].AnimationFlyWeight.SpriteMiddle,
                        Owner.Avatar.FiringLocation - projectiles[i].AnimationFlyWeight.SpriteMiddle) < 24)
                    {
                        projectiles[i].draw = false;
                        projectiles[i].Location = new Vector2(-1000, -1000);
                        gathered++;
                    }
                }
            }
        }

        public override void UnEquip()
        {
            this.hasEnemies = false;
            this.gather = false;
            this.enemies = 0;
            this.gathered = 0;

            // Fan: angles start at 1.4π and step 0.1π, so three bombs go at 1.4π, 1.5π and 1.6π,
            // two step 0.2π to 1.4π and 1.6π, and one goes at 1.5π.
            float rotation = 1.4f;
            float inbetween = .1f;

            if (projectiles.Count == 2)
                inbetween = .2f;

            if (projectiles.Count == 1)
                rotation = 1.5f;
            // Every held bomb leaves from the firing location at speed 15 and is drawn again; the
            // list is then emptied so the weapon holds nothing.
            for (int i = 0; i != projectiles.Count; i++)
            {
                projectiles[i].Location = Owner.Avatar.FiringLocation - projectiles[i].AnimationFlyWeight.SpriteMiddle;
                projectiles[i].Direction = (float)(Math.PI * rotation);
                rotation += inbetween;
                projectiles[i].Speed = 15;
                projectiles[i].draw = true;
                projectiles[i].suckedIn = false;
            }
            projectiles.Clear();

            this.hasEnemies = false;
        }

        public override void KeyPress()
        {
            if (hasEnemies)
            {
                // Firing waits until every bomb has arrived; until then presses do nothing.
                if (gathered >= projectiles.Count)
                {
                    float rotation = 1.4f;
                    float inbetween = .1f;

                    if (projectiles.Count == 2)
                        inbetween = .2f;

                    if (projectiles.Count == 1)
                        rotation = 1.5f;

                    for (int i = 0; i != projectiles.Count; i++)
                    {
                        // Bombs become collidable only when fired.
                        projectiles[i].Collidable = true;
                        projectiles[i].Location = Owner.Avatar.FiringLocation - projectiles[i].AnimationFlyWeight.SpriteMiddle;
                        projectiles[i].Direction = (float)(Math.PI * rotation);
                        rotation += inbetween;
                        projectiles[i].Speed = 15;
                        projectiles[i].draw = true;
                        projectiles[i].suckedIn = false;
                    }
                    projectiles.Clear();
                    this.hasEnemies = false;
                }
            }
            else
            {
                // Starts a new gathering and clears both counters.
                this.isActive = true;
                this.gather = true;
                this.enemies = 0;
                this.gathered = 0;
            }
        }

        public override void KeyDown()
        {
            // Runs on each KeyDown call while gathering and while fewer than WeaponLevel enemies
            // have been taken.
            if (gather && enemies < Owner.WeaponLevel)
            {
                // Keyed by distance to the firing location; equal distances would clash, hence the
                // small random bump below.
                Dictionary<float, EnemyEntity> enemiesAddedInOrder = new Dictionary<float, EnemyEntity>();

                for (int i = 0; i != EntityManager.Enemies.Count; i++)
                {
                    if (EntityManager.Enemies[i].Collidable && !EntityManager.Enemies[i].Invulnerable)
                    {
                        float distance = Maths.distance(
                            Owner.Avatar.FiringLocation,
                            EntityManager.Enemies[i].Location + EntityManager.Enemies[i].AnimationFlyWeight.SpriteMiddle);
                        float angle = Maths.angle(
                            Owner.Avatar.FiringLocation,
                            EntityManager.Enemies[i].Location + EntityManager.Enemies[i].AnimationFlyWeight.SpriteMiddle);
                        // Cone: within 400 units and at an angle strictly between -0.75π and
                        // -0.25π as Maths.angle measures it, a quarter turn wide.
                        if (distance < 400 &&
                            angle > -0.75f * Math.PI &&
                            angle < -0.25 * Math.PI &&
                            enemies < Owner.WeaponLevel)
                        {
                            if (enemiesAddedInOrder.ContainsKey(distance))
                            {
                                // Adds less than 0.1 so the key differs from the one already
                                // stored.
                                distance += .1f * (float)Maths.random.NextDouble();
                            }

                            // Enemies already being dragged are skipped, so the same enemy is not
                            // taken twice.
                            if (!EntityManager.Enemies[i].isGettingDragged())
                            {
                                // Weak enemies that can be grabbed get dragged towards you, the others get hit instead.
                                if (EntityManager.Enemies[i].health <= 1 && EntityManager.Enemies[i].CanGrab)
                                {
                                    EntityManager.Enemies[i].Collidable = false;
                                    enemiesAddedInOrder.Add(distance, EntityManager.Enemies[i]);
                                    EntityManager.Enemies[i].setGetDragged(true);
                                    enemies++;
                                }
                                else
                                {
                                    // Enemies that cannot be grabbed get OnHit(1, true) on every
                                    // KeyDown call that finds them in the cone.
                                    EntityManager.Enemies[i].OnHit(1, true);
                                }
                            }
                        }
                    }
                }

                // Rechecks each taken enemy and makes a bomb from it until WeaponLevel bombs are
                // held.
                for (int i = 0; i != enemiesAddedInOrder.Count; i++)
                {
                    float distance = Maths.distance(Owner.Avatar.FiringLocation, enemiesAddedInOrder.ElementAt(i).Value.Location + enemiesAddedInOrder.ElementAt(i).Value.AnimationFlyWeight.SpriteMiddle);
                    float angle = Maths.angle(Owner.Avatar.FiringLocation, enemiesAddedInOrder.ElementAt(i).Value.Location + enemiesAddedInOrder.ElementAt(i).Value.AnimationFlyWeight.SpriteMiddle);
                    if (distance < 400 &&
                        angle > -0.75f * Math.PI &&
                        angle < -0.25 * Math.PI &&
                        projectiles.Count < Owner.WeaponLevel)
                    {
                        // The bomb takes the enemy's location and animation and faces angle + π,
                        // back toward the player.
                        Projectile_BombRelease projectile = new Projectile_BombRelease(Owner, enemiesAddedInOrder.ElementAt(i).Value.Location, enemiesAddedInOrder.ElementAt(i).Value.AnimationFlyWeight, angle + (float)Math.PI);
                        projectile.Collidable = false;
                        EntityManager.Add(projectile);
                        // The enemy is made vulnerable and hit by the owner once its bomb exists.
                        enemiesAddedInOrder.ElementAt(i).Value.Invulnerable = false;
                        enemiesAddedInOrder.ElementAt(i).Value.OnHit(Owner);
                        projectile.ID = 500;
                        projectiles.Add(projectile);

                        this.hasEnemies = true;

                        if (projectiles.Count >= Owner.WeaponLevel)
                            break;
                    }
                }
            }
        }

        public override void KeyReleased()
        {
            // Releasing the key ends gathering; bombs already made keep flying back.
            isActive = gather = false;
        }

    }
}
