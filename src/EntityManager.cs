using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace DvS
{
    /// <summary>
    /// Manages the entities in the game.
    /// </summary>
    public static class EntityManager
    {
        /// <summary>
        /// PlayerAvatars is our list of currently active Entities.
        /// Enemies is our list of currently active Enemies that spawned.
        /// Projectiles is our list of currently active Bullets on the screen.
        /// Items is our list of currently active Items on the screen.
        /// </summary>
        public static List<Entity> PlayerAvatars;
        /// <summary>
        /// Enemies are taken out of this list when queued through Remove; the Update loop below
        /// skips them all while pause is true.
        /// </summary>
        public static List<EnemyEntity> Enemies;
        public static List<ProjectileEntity> Projectiles;
        /// <summary>
        /// Typed as Entity so that both EnemyProjectileEntity and ProjectileEntity instances can be
        /// added through the two AddEnemyProjectileEntity overloads.
        /// </summary>
        public static List<Entity> EnemyProjectiles;
        public static List<ItemEntity> Items;
        public static List<string> EnemyNames;
        /// <summary>
        /// Only stops enemy updates; players, projectiles and items keep moving while this is true.
        /// </summary>
        public static bool pause = false;

        /// <summary>
        /// ToRemove is used so we don't try editing the lists at the same time that anything else uses the lists.
        ///  ToAdd is used so we don't try editing the lists at the same time that anything else uses the lists.
        /// </summary>
        private static List<Entity> ToRemove;
        /// <summary>
        /// Only ProjectileEntity, ItemEntity and EnemyEntity instances are routed out of this list;
        /// anything else added here is dropped when the list is cleared.
        /// </summary>
        private static List<Entity> ToAdd;

        /// <summary>
        /// This function initializes the data required for EntityManager. This includes the Lists.
        /// </summary>
        public static void Init()
        {
           
            // Calling Init again replaces every list, which also drops any adds or removes that
            // were still queued.
            PlayerAvatars = new List<Entity>();
            Enemies = new List<EnemyEntity>();
            Projectiles = new List<ProjectileEntity>();
            EnemyProjectiles = new List<Entity>();
            Items = new List<ItemEntity>();
            ToRemove = new List<Entity>();
            ToAdd = new List<Entity>();
            EnemyNames = new List<string>();
            // EnemyNames always starts with the single entry "Basic".
            EnemyNames.Add("Basic");
        }
        public static void AddPlayer(string dragon, int id)
        {             
            // The player count goes up even though the new avatar is only appended to
            // PlayerAvatars, so the two stay equal only if players are added through this method
            // alone.
            GameManager.NumberOfPlayers++;
            // Every player spawns at the same fixed point, 600 by 720.
            Entity e = new Entity(new Vector2(600, 720), dragon, id);
            PlayerAvatars.Add(e);


        }
        /// <summary>
        /// This is the update function for each entity.
        /// Updates positions, directions, speeds, etc..
        /// Also this function updates EntityManager's lists.
        /// So if entity's are to be removed, they will be removed.
        /// If entity's are being ADDED, they will be added.
        /// (ToAdd and ToRemove come in handy here.)
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            // Removals are applied before additions, so an entity queued for both in the same
            // frame ends up in its list.
            for (int i = 0; i < ToRemove.Count; i++)
            {
                // The type checks run in order and the first match wins, so a type that derives
                // from several of these classes goes to the first matching branch only.
                if (ToRemove[i] is EnemyEntity) 
                {
                    // Health is forced to 0 so that code holding a reference to the enemy, such as
                    // the TrapMe weapon, sees it as dead.
                    ToRemove[i].health = 0;
                    Enemies.Remove(ToRemove[i] as EnemyEntity);

                }

                else if (ToRemove[i]is ProjectileEntity)
                {
                    // A projectile without an owner is treated as an enemy shot.
                    if ((ToRemove[i] as ProjectileEntity).Owner == null)
                    {
                        EnemyProjectiles.Remove(ToRemove[i]);
                    }
                    else
                    {
                        Projectiles.Remove(ToRemove[i] as ProjectileEntity);
                    }
                }

                else if (ToRemove[i] is EnemyProjectileEntity)
                {
                    // Only reached for entities that are EnemyProjectileEntity but not
                    // ProjectileEntity.
                    EnemyProjectiles.Remove((ToRemove[i] as EnemyProjectileEntity));
                }
                else if (ToRemove[i] is ItemEntity)
                {
                    Items.Remove(ToRemove[i] as ItemEntity);

                }
                else if (ToRemove[i] != null)
                {
                    // Any remaining non-null entity is treated as a player avatar; null entries
                    // are skipped.
                    PlayerAvatars.Remove(ToRemove[i]);
                }

                //We do this for every type of entity.
            }
            // Clearing after the loop means a Remove call made during this loop is dropped instead
            // of being handled next frame.
            ToRemove.Clear(); //Clear the list.


            for (int i = 0; i < ToAdd.Count; i++) //ToAdd is used the same way that ToRemove is used.
            {
                // These are separate ifs, not else-ifs, so a type matching more than one check is
                // added to each matching list.
                if (ToAdd[i] is ProjectileEntity)
                {
                    // Queued projectiles always go to the player Projectiles list, never to
                    // EnemyProjectiles.
                    Projectiles.Add(ToAdd[i] as ProjectileEntity);
                }
                if (ToAdd[i] is ItemEntity)
                {
                    Items.Add(ToAdd[i] as ItemEntity);

                }
                if (ToAdd[i] is EnemyEntity)
                {
                    Enemies.Add(ToAdd[i] as EnemyEntity);
                }

            }
            // Adds queued while the lists below are being updated wait until the next frame, so no
            // list changes in the middle of its own loop.
            ToAdd.Clear(); //Clear the list.

            // Dead players still get UpdateDead each frame so that their respawn or death state
            // can move forward.
            for (int i = 0; i < PlayerAvatars.Count; i++) //Update the playerAvatar.
            {
                if (!PlayerAvatars[i].isDead)
                    PlayerAvatars[i].Update(gameTime);
                else
                    PlayerAvatars[i].UpdateDead(gameTime);
            }
            // The count is read on every pass, so an enemy added directly with AddEnemyEntity
            // during this loop is updated in the same frame.
            for (int i = 0; i < Enemies.Count; i += 1) //Update the Enemies.
            {
                if (pause == false)
                    Enemies[i].Update(gameTime);
            }
            for (int i = 0; i < Projectiles.Count; i++) //Update the bullets.
            {
                Projectiles[i].Update(gameTime);
            }

            for (int i = 0; i < EnemyProjectiles.Count; i++) //Update the bullets.
            {
                EnemyProjectiles[i].Update(gameTime);
            }
            for (int i = 0; i < Items.Count; i += 1) //Update the items.
            {
                Items[i].Update(gameTime);
            }
        }

        /// <summary>
        /// This function draws all the entities in Entity Manager.
        /// </summary>
        public static void Draw(GameTime gameTime)
        {
            //Draw Bullets:
            for (int i = 0; i < Projectiles.Count; i += 1)
            {
                // The draw order sets the layering: player shots first, then enemies, enemy shots,
                // items, and players on top.
                Projectiles[i].Draw(gameTime);
            }
            for (int i = 0; i < Enemies.Count; i += 1) //Draw all enemies.
            {
                Enemies[i].Draw(gameTime);
            }
            for (int i = 0; i < EnemyProjectiles.Count; i += 1) //Draw all enemy bullets.
            {
                EnemyProjectiles[i].Draw(gameTime);
            }
            for (int i = 0; i < Items.Count; i += 1) //Draw all items.
            {
                Items[i].Draw(gameTime);
            }
            for (int i = 0; i < PlayerAvatars.Count; i++) //Draw the playerAvatar.
            {
                // Dead players, or players with DrawEntity turned off (for example while
                // blinking), are not drawn.
                if (!PlayerAvatars[i].isDead && PlayerAvatars[i].DrawEntity)
                {
                    PlayerAvatars[i].Draw(gameTime);
                }
            }

        }
        /// <summary>
        /// Only players and enemies cast shadows; projectiles and items do not.
        /// </summary>
        public static void DrawShadows(GameTime gameTime, Color shadowColor)
        {
            for (int i = 0; i < PlayerAvatars.Count; i++) //Draw the playerAvatar.
            {
                if (!PlayerAvatars[i].isDead && PlayerAvatars[i].DrawEntity)
                {
                    PlayerAvatars[i].DrawShadowed(gameTime, shadowColor);
                }
            }
            for (int i = 0; i < Enemies.Count; i += 1) //Draw all enemies.
            {
                Enemies[i].DrawShadowed(gameTime, shadowColor);
            }


        }
        /// <summary>
        /// This function adds an enemy to the Game. (ENEMY SPAWNER.)
        /// It takes in a list of pathing nodes for the enemy to follow, and spawnpoint.
        /// </summary>
        public static void AddEnemyEntity(List<PathingNode> pathingNodes, int spawnType)
        {
            // A path needs at least a start node and an end node; shorter paths are ignored
            // without any error.
            if (pathingNodes.Count < 2) return; //no valid path.
            //Create an enemy entity with the information.
            EnemyEntity e = new EnemyEntity(pathingNodes);
            Enemies.Add(e);
        }
        /// <summary>
        /// This and the following Add methods change the lists at once, not through ToAdd, so they
        /// should not be called while a loop is going over the same list.
        /// </summary>
        public static void AddEnemyEntity(Spawn Origin)
        {
            // A spawn of a boss's sprite brings in that boss at the spawn's location instead of a
            // ship on the spawn's path. Excalibur comes as three ships and the watcher that ends
            // the level once they are worn down.
            switch (Origin.EnemySprite)
            {
                case "TrilaserLanvoro":
                    Enemies.Add(new BossEnemy_TriLaserLanvoro { Location = Origin.Location });
                    return;
                case "OrbyLanvoro":
                    Enemies.Add(new OrbyLanvoro { Location = Origin.Location });
                    return;
                case "ExcaliburLanvoro":
                    EnemyEntity_ExcaliburWatcher watcher = new EnemyEntity_ExcaliburWatcher();
                    for (int i = 0; i < 3; i++)
                    {
                        watcher.theMcgees.Add(new ExcaliburLanvoro(Origin.Location) { Location = Origin.Location });
                        Enemies.Add(watcher.theMcgees[i]);
                    }
                    Enemies.Add(watcher);
                    return;
            }
            EnemyEntity e = new EnemyEntity(Origin);
            Enemies.Add(e);
        }
        public static void AddEnemyEntity(EnemyEntity e)
        {
            // Builds a new enemy from e and adds that one; e itself is not added.
            EnemyEntity entity = new EnemyEntity(e);
            Enemies.Add(entity);
        }
        public static void AddEnemyEntity(EnemyEntity e, bool isStealer)
        {
            // Unlike the overload above, e itself is added, and isStealer is not used.
            Enemies.Add(e);
        }
        public static void AddProjectileEntity(ProjectileEntity projectileEntity)
        {
            Projectiles.Add(projectileEntity);
            
        }

        public static void AddEnemyProjectileEntity(EnemyProjectileEntity projectileEntity)
        {
            EnemyProjectiles.Add(projectileEntity);
        }
        public static void AddEnemyProjectileEntity(ProjectileEntity projectileEntity)
        {
            EnemyProjectiles.Add(projectileEntity);
        }
        public static void AddItemEntity(ItemEntity itemEntity)
        {
            Items.Add(itemEntity);
            
        }

        /// <summary>
        /// Remove the entity. Goes into the ToRemove list. Then removes during Update.
        /// </summary>
        /// <param name="e"></param>
        public static void Remove(Entity e)
        {
            if (e != null)
            {
                // isActive is cleared right away so the entity can be seen as gone during the rest
                // of this frame, before Update actually removes it.
                e.isActive = false;
                // An entity removed twice in one frame is queued twice; the second List.Remove
                // simply finds nothing.
                ToRemove.Add(e);
                
            }

        }

        /// <summary>
        /// Same operation as Remove. But this is for Adding. Also added to the ToAdd list. Then added to where it belongs in Update();
        /// </summary>
        /// <param name="e"></param>
        public static void Add(Entity e)
        {
            ToAdd.Add(e);
        }

    }


    /// <summary>
    /// Class for Items that are to be gotten.
    /// </summary>
    public class ItemEntity : Entity
    {
        /// <summary>
        /// breath is the type of weapon the item gives: 0 fire, 1 lightning, 2 acid.
        /// countdown is the time in seconds before the item on the floor is removed.
        /// </summary>

        public int breath;
        public float progress;
        public float x;
        public float wiggleSpeed;
        /// <summary>
        /// Time in seconds before the item removes itself; it counts down in Update.
        /// </summary>
        public double countdown = 105;
        public System.Random random = new System.Random();
        public bool GettingDragged = false;
        public bool isALevelUp = false;
        public bool beGoneWeapon = false;

        /// <summary>
        /// Initializes the ItemEntity per the location provided.
        /// </summary>
        public ItemEntity(Vector2 location, GameTime gametime)
        {
            // Random.Next(3) gives 0, 1 or 2, so one of the three sprite branches below always
            // runs.
            breath = Maths.random.Next(3);
            this.ItemType = 0;
            this.Location = location;
            x = location.X;
            
            this.Speed = 1;
            // A direction of Pi/2 with speed 1 makes the item drift slowly down the screen.
            this.Direction = Maths.Pi / 2;
            if (breath == 0)
            {
                AnimationFlyWeight = new AnimationFlyWeight("DropFire");
                
            }
            else if (breath == 1)
            {
                AnimationFlyWeight = new AnimationFlyWeight("DropLightning");
                
            }
            else if (breath == 2)
            {
                AnimationFlyWeight = new AnimationFlyWeight("DropAcid");
                
            }

            


        }
        public ItemEntity(Vector2 location, GameTime gametime, bool isALevelUp)
        {
            // Random.Next(4) can return 3, which has no matching weapon sprite, but this item uses
            // the WeaponIncrease sprite instead.
            breath = Maths.random.Next(4);
            this.ItemType = 1;
            this.Location = location;
            x = location.X;

            this.Speed = 1;
            // This sets the parameter, not the field; the this.isALevelUp field stays false.
            // Level-up items are marked by ItemType 1.
            isALevelUp = true;
            this.Direction = Maths.Pi / 2;
            AnimationFlyWeight = new AnimationFlyWeight("WeaponIncrease");                

        }
        public override void Update(GameTime gameTime)
        {
            // Uses game time, so the countdown does not run while the game is not sending time
            // updates.
            countdown -= gameTime.ElapsedGameTime.TotalSeconds;
            base.Update(gameTime);
            // Adds 0.5 to the starting X every frame, not to the current X, so the offset from
            // where the item spawned never grows.
            Location.X = x + 0.5f;
            if (countdown <= 0.00)
            {
                OnHit();
                // Resetting the timer means that if the item is still there 5 seconds later,
                // Remove is called again.
                countdown = 5;
            }
        }
        public override void setGetDragged(bool isDragged)
        {
            GettingDragged = isDragged;
        }
        public override bool isGettingDragged()
        {
            return GettingDragged;
        }
        public virtual void OnHit()
        {
            EntityManager.Remove(this);
        }
        public override void OnHit(int player)
        {
            // player indexes GameManager.Players, so it must be a valid index for that collection.
            GameManager.Players[player].EquipNewWeapon(breath);
            EntityManager.Remove(this);
            
        }
        public override void OnHit(int player, bool isALevelUp)
        {
            GameManager.Players[player].LevelUp();
            EntityManager.Remove(this);
        }

    }
}
