/*
 * Runs the per-frame bounds and hit checks across the EntityManager lists, the player objects in
 * GameManager and the flamethrower particle system. CheckCollision first clamps player avatars to
 * the playfield. It then removes or signals enemies, enemy projectiles, items and player
 * projectiles that have drifted past margins sized from their sprites. After that it applies
 * player-projectile hits on enemies, then player deaths and item pickups. One local flag limits
 * player respawns to one per call, and the first projectile hit returns from the whole method.
 * BoundingRectangle and PerPixel are standalone overlap tests on rectangles and texture alpha.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DvS
{
    public static class CollisionHandler
    {

        #region Declarations

        /// <summary>
        /// Holds the last random pick made by PlaySound; it is public static state shared by every
        /// caller.
        /// </summary>
        public static int SoundRand;

        #endregion

        #region CollisionHandler

        /// <summary>
        /// A pick of 1 plays Explosion1 and 2 plays Explosion2; any other value falls through to
        /// Explosion3, all at volume 0.5.
        /// </summary>
        public static void PlaySound() {
            SoundRand = Maths.RandomBetween(1, 4);
            if (SoundRand == 1) GameManager._audio.PlaySound("Explosion1", 0.5f);
            else if (SoundRand == 2) GameManager._audio.PlaySound("Explosion2", 0.5f);
            else GameManager._audio.PlaySound("Explosion3", 0.5f);
        }

        /// <summary>
        /// Returns true when the entity has left an area widened by its sprite size plus twice its
        /// GreatestSize on each side. Example: with a 100x80 sprite and GreatestSize 50, X below
        /// -220 - 100 - 100 = -420 or above 1400 + 100 + 100 = 1600 counts as out. The dictionary
        /// lookup throws KeyNotFoundException if the sprite name is missing from
        /// GameManager._Sprites.
        /// </summary>
        public static bool CheckEntityOutOfBounds(Entity e) {
            string spriteName = e.AnimationFlyWeight.SpriteName;
            float theEnemyWidth = GameManager._Sprites[spriteName].Width;
            float theEnemyHeight = GameManager._Sprites[spriteName].Height;

            const float screenHeight = 850;
            float screenWidthPlusThePlayerSize = 1400 + theEnemyWidth;
            float screenHeightPlusThePlayerSize = screenHeight + theEnemyHeight;

            float BoundLeft = -220 - theEnemyWidth;
            float BoundTop = -130 - theEnemyHeight;


            // An entity whose ID is 4000 is never reported out of bounds.
            if (e.ID != 4000)
            {
                if (e.Location.X < BoundLeft - e.AnimationFlyWeight.GreatestSize * 2)
                    return true;
                else if (e.Location.Y < BoundTop - e.AnimationFlyWeight.GreatestSize * 2)
                    return true;
                else if (e.Location.X > screenWidthPlusThePlayerSize + e.AnimationFlyWeight.GreatestSize * 2)
                    return true;
                else if (e.Location.Y > screenHeightPlusThePlayerSize + e.AnimationFlyWeight.GreatestSize * 2)
                    return true;
                return false;
            }

            return false;
        }

        

        /// <summary>
        /// Every sprite name used by a live entity must be a key in GameManager._Sprites, or the
        /// size lookups in each section throw KeyNotFoundException.
        /// </summary>
        public static void CheckCollision(GameTime gameTime)
        {
            // all the sprites in the system.
            Dictionary<string, Sprite> _Sprites = GameManager._Sprites;

            #region Variables

            float PlayerWidth = 0;
            float PlayerHeight = 0;
            string PlayerSpriteName = "";
            string _Sprite = "";
            float EnemyWidth = 0;
            float EnemyHeight = 0;


            // related to outside the screen
            float screenWidthPlusThePlayerSize = 0; // Screen Width
            float screenHeightPlusThePlayerSize = 0; // Screen Height

            // These constants only shape the player clamp; the enemy, projectile and item sections
            // compute their own limits from screenWidth and screenHeight.
            const float sizeOfPlayerRelatedToScreen = 130; // +Player size

            const float playerMinimumX = -130;
            const float playerMinimumY = -130;

            const float screenWidth = 1280; // Screen Width
            const float screenHeight = 850; // Screen Height
            #endregion


            #region Player Avatar Out of the playable Space?

            for (int i = 0; i != EntityManager.PlayerAvatars.Count; i++)
            {

                PlayerSpriteName = EntityManager.PlayerAvatars[i].AnimationFlyWeight.SpriteName;
                PlayerWidth = _Sprites[PlayerSpriteName].Width;
                PlayerHeight = _Sprites[PlayerSpriteName].Height;

                // Example: a 100x100 avatar can reach X = 1280 - 100 + 130 = 1310 and Y = 850 -
                // (100 + 50) = 700, while the left and top limits stay fixed at -130.
                screenWidthPlusThePlayerSize = screenWidth - PlayerWidth + sizeOfPlayerRelatedToScreen;
                screenHeightPlusThePlayerSize = screenHeight - (PlayerHeight + 50);

                #region XMinimum
                if (EntityManager.PlayerAvatars[i].Location.X < playerMinimumX)
                    EntityManager.PlayerAvatars[i].Location.X = playerMinimumX;
                #endregion

                #region YMinimum

                // The top clamp is skipped while LevelManager.levelOutro is set, so the avatar may
                // then move above -130.
                if (EntityManager.PlayerAvatars[i].Location.Y < playerMinimumY && !LevelManager.levelOutro)
                    EntityManager.PlayerAvatars[i].Location.Y = playerMinimumY;
                #endregion

                #region XMaximum
                if (EntityManager.PlayerAvatars[i].Location.X > screenWidthPlusThePlayerSize)
                    EntityManager.PlayerAvatars[i].Location.X = screenWidthPlusThePlayerSize;
                #endregion

                #region YMaximum
                // The bottom clamp is skipped while LevelManager.levelIntro is set, so an avatar
                // below the limit is left where it is.
                bool cannotGoBeyond = EntityManager.PlayerAvatars[i].Location.Y > screenHeightPlusThePlayerSize;
                if (cannotGoBeyond && !LevelManager.levelIntro) EntityManager.PlayerAvatars[i].Location.Y = screenHeightPlusThePlayerSize;
                #endregion
            }
            #endregion

            #region Enemies Out of the playable Space?

            // Enemies get a wider margin of three times GreatestSize beyond the sprite size. Each
            // edge crossed calls OnHit on the enemy and then removes it from EntityManager.
            for (int i = 0; i != EntityManager.Enemies.Count; i++)
            {

                #region enemies operations

                _Sprite = EntityManager.Enemies[i].AnimationFlyWeight.SpriteName;
                EnemyWidth = _Sprites[_Sprite].Width;
                EnemyHeight = _Sprites[_Sprite].Height;

                screenWidthPlusThePlayerSize = screenWidth + EnemyWidth; // Screen Width
                screenHeightPlusThePlayerSize = screenHeight + EnemyHeight; // Screen Height

                float ewidth = 0 - EnemyWidth;
                float eheight = 0 - EnemyHeight;


                // Example: a 64-pixel-wide enemy with GreatestSize 32 is removed once X drops
                // below -64 - 96 = -160.
                if (EntityManager.Enemies[i].Location.X < ewidth - EntityManager.Enemies[i].AnimationFlyWeight.GreatestSize * 3)
                {
                    EntityManager.Enemies[i].OnHit();
                    EntityManager.Remove(EntityManager.Enemies[i]);
                }
                if (EntityManager.Enemies[i].Location.Y < eheight - EntityManager.Enemies[i].AnimationFlyWeight.GreatestSize * 3)
                {
                    EntityManager.Enemies[i].OnHit();
                    EntityManager.Remove(EntityManager.Enemies[i]);
                }
                if (EntityManager.Enemies[i].Location.X > screenWidthPlusThePlayerSize + EntityManager.Enemies[i].AnimationFlyWeight.GreatestSize * 3)
                {
                    EntityManager.Enemies[i].OnHit();
                    EntityManager.Remove(EntityManager.Enemies[i]);
                }
                if (EntityManager.Enemies[i].Location.Y > screenHeightPlusThePlayerSize + EntityManager.Enemies[i].AnimationFlyWeight.GreatestSize * 3)
                {
                    EntityManager.Enemies[i].OnHit();
                    EntityManager.Remove(EntityManager.Enemies[i]);
                }
                // Any enemy outside the 0..1280 by 0..720 rectangle stops the Enemy_Ship sound,
                // even while other enemies are inside it.
                if (!(EntityManager.Enemies[i].Location.Y > 0 && EntityManager.Enemies[i].Location.Y < 720 &&
                    EntityManager.Enemies[i].Location.X > 0 && EntityManager.Enemies[i].Location.X < 1280))
                    GameManager._audio.StopSound("Enemy_Ship");
                #endregion
            }
            #endregion
            #region Enemy Projectiles Out of the playable Space?

            // Enemy projectiles use the plain sprite-size margin with no GreatestSize term. Each
            // edge crossed removes the projectile and calls OnHit.
            for (int i = 0; i != EntityManager.EnemyProjectiles.Count; i++)
            {

                _Sprite = EntityManager.EnemyProjectiles[i].AnimationFlyWeight.SpriteName;
                EnemyWidth = _Sprites[_Sprite].Width;
                EnemyHeight = _Sprites[_Sprite].Height;

                screenWidthPlusThePlayerSize = screenWidth + EnemyWidth; // Screen Width
                screenHeightPlusThePlayerSize = screenHeight + EnemyHeight; // Screen Height


                float ewidth = 0 - EnemyWidth;
                float eheight = 0 - EnemyHeight;

                if (EntityManager.EnemyProjectiles[i].Location.X < ewidth)
                {
                    EntityManager.Remove(EntityManager.EnemyProjectiles[i]);
                    EntityManager.EnemyProjectiles[i].OnHit();

                }
                if (EntityManager.EnemyProjectiles[i].Location.Y < eheight)
                {
                    EntityManager.Remove(EntityManager.EnemyProjectiles[i]);
                    EntityManager.EnemyProjectiles[i].OnHit();
                }
                if (EntityManager.EnemyProjectiles[i].Location.X > screenWidthPlusThePlayerSize)
                {
                    EntityManager.Remove(EntityManager.EnemyProjectiles[i]);
                    EntityManager.EnemyProjectiles[i].OnHit();
                }
                if (EntityManager.EnemyProjectiles[i].Location.Y > screenHeightPlusThePlayerSize)
                {
                    EntityManager.Remove(EntityManager.EnemyProjectiles[i]);
                    EntityManager.EnemyProjectiles[i].OnHit();
                }
            }
            #endregion

            #region Items Out of the playable Space?

            // Items are removed without OnHit. The top edge allows an extra 100 pixels, so an item
            // 50 pixels tall is kept until Y drops below -150.
            for (int i = 0; i != EntityManager.Items.Count; i++)
            {

                _Sprite = EntityManager.Items[i].AnimationFlyWeight.SpriteName;
                EnemyWidth = _Sprites[_Sprite].Width;
                EnemyHeight = _Sprites[_Sprite].Height;

                screenWidthPlusThePlayerSize = screenWidth + EnemyWidth; // Screen Width
                screenHeightPlusThePlayerSize = screenHeight + EnemyHeight; // Screen Height


                float ewidth = 0 - EnemyWidth;
                float eheight = 0 - EnemyHeight;

                if (EntityManager.Items[i].Location.X < ewidth)
                    EntityManager.Remove(EntityManager.Items[i]);

                if (EntityManager.Items[i].Location.Y < eheight - 100)
                    EntityManager.Remove(EntityManager.Items[i]);

                if (EntityManager.Items[i].Location.X > screenWidthPlusThePlayerSize)
                    EntityManager.Remove(EntityManager.Items[i]);

                if (EntityManager.Items[i].Location.Y > screenHeightPlusThePlayerSize)
                    EntityManager.Remove(EntityManager.Items[i]);

            }
            #endregion

            #region PlayerProjectiles Out of the playable Space? /////////////////////////////////////

            // Tandem, ThinLaser and AcidWall projectiles skip the edge checks and are never
            // removed in this section. For every other type, each edge crossed calls OnHit and
            // sets check.
            for (int i = 0; i != EntityManager.Projectiles.Count; i++)
            {


                _Sprite = EntityManager.Projectiles[i].AnimationFlyWeight.SpriteName;
                EnemyWidth = _Sprites[_Sprite].Width;
                EnemyHeight = _Sprites[_Sprite].Height;

                screenWidthPlusThePlayerSize = screenWidth + EnemyWidth;
                screenHeightPlusThePlayerSize = screenHeight + EnemyHeight;


                float ewidth = 0 - EnemyWidth;
                float eheight = 0 - EnemyHeight;

                bool check = false;

                if (!(EntityManager.Projectiles[i] is Projectile_Tandem) && !(EntityManager.Projectiles[i] is Projectile_ThinLaser) && !(EntityManager.Projectiles[i] is Projectile_AcidWall)
                    )
                {
                    if (EntityManager.Projectiles[i].Location.X < ewidth)
                    {
                        check = true;
                        EntityManager.Projectiles[i].OnHit();
                    }
                    if (EntityManager.Projectiles[i].Location.Y < eheight)
                    {
                        EntityManager.Projectiles[i].OnHit();
                        check = true;
                    }
                    if (EntityManager.Projectiles[i].Location.X > screenWidthPlusThePlayerSize)
                    {
                        check = true;
                        EntityManager.Projectiles[i].OnHit();
                    }
                    if (EntityManager.Projectiles[i].Location.Y > screenHeightPlusThePlayerSize)
                    {
                        check = true;
                        EntityManager.Projectiles[i].OnHit();
                    }
                }

                // A SplitBounce projectile that leaves is told to come back through returnNow
                // instead of being removed. A BombRelease projectile is removed only once its draw
                // flag is true, and any other type is removed.
                if (check)
                {
                    if (EntityManager.Projectiles[i] is Projectile_SplitBounce)
                        (EntityManager.Projectiles[i] as Projectile_SplitBounce).returnNow = true;
                    else if (!(EntityManager.Projectiles[i] is Projectile_BombRelease) || (EntityManager.Projectiles[i] as Projectile_BombRelease).draw == true)
                        EntityManager.Remove(EntityManager.Projectiles[i]);
                }
            }
            #endregion

            #region Player Projectile Hit Enemy


            // Only collidable projectiles are tested against collidable enemies, and the branches
            // are tried in order, so the first matching sprite name or ID sets the damage. A
            // projectile whose sprite and ID match no branch has no effect.
            for (int i = 0; i != EntityManager.Projectiles.Count; i++)
            {
                _Sprite = EntityManager.Projectiles[i].AnimationFlyWeight.SpriteName;

                if (EntityManager.Projectiles[i].Collidable)
                {
                    for (int u = 0; u != EntityManager.Enemies.Count; u++)
                    {
                        if (EntityManager.Enemies[u].Collidable)
                        {
                            // Every branch ends in return, which leaves CheckCollision entirely.
                            // At most one projectile hit is applied per call, and the player-death
                            // and item-pickup sections below do not run on that frame.
                            if (_Sprite == "Projectile" && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                EntityManager.Enemies[u].OnHit(1, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                return;
                            }

                            else if(_Sprite == "Projectile_AcidWall" && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                // AcidWall hits deal 2 damage and also play one of the random
                                // explosion sounds.
                                EntityManager.Enemies[u].OnHit(2, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                PlaySound();
                                return;
                            }

                            else if (EntityManager.Projectiles[i].ID == 401 && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                EntityManager.Enemies[u].OnHit(1, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                return;
                            }
                            else if (EntityManager.Projectiles[i].ID == 1002 && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                EntityManager.Enemies[u].OnHit(2, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                GameManager._audio.PlaySound("Meteor_Hit");
                                return;
                            }
                            else if (EntityManager.Projectiles[i].ID == 3432 && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                EntityManager.Enemies[u].OnHit(5, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                GameManager._audio.PlaySound("Meteor_Hit");
                                return;
                            }
                            else if (_Sprite == "Projectile_Bounce" && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                // Bounce projectiles handle the hit through their own OnHit(enemy,
                                // gameTime), and no damage is applied to the enemy here.
                                EntityManager.Projectiles[i].OnHit(EntityManager.Enemies[u], gameTime);
                                return;
                            }

                            else if (_Sprite == "Projectile_SplitBounce" && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                EntityManager.Enemies[u].OnHit(4, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                return;

                            }


                            else if (_Sprite == "Projectile_ChargeShot1" && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                // Both charge-shot sprites deal 2 damage without calling the
                                // projectile's OnHit.
                                EntityManager.Enemies[u].OnHit(2, EntityManager.Projectiles[i].Owner, gameTime);

                                return;
                            }

                            else if (_Sprite == "Projectile_ChargeShot2" && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                EntityManager.Enemies[u].OnHit(2, EntityManager.Projectiles[i].Owner, gameTime);
                                return;
                            }

                            else if (_Sprite == "Shieldsplosion" && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                // A Shieldsplosion damages each enemy only once, for 4.
                                // HitByChargeShield marks the enemy, so later overlaps only
                                // return.
                                if (!EntityManager.Enemies[u].HitByChargeShield)
                                {
                                    EntityManager.Enemies[u].HitByChargeShield = true;
                                    EntityManager.Enemies[u].OnHit(4, EntityManager.Projectiles[i].Owner, gameTime);
                                }
                                return;
                            }

                            else if (EntityManager.Projectiles[i].ID == 600 && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                // ID 600 deals 1 damage and, like the charge shots, leaves the
                                // projectile's OnHit uncalled.
                                EntityManager.Enemies[u].OnHit(1, EntityManager.Projectiles[i].Owner, gameTime);
                                return;

                            }
                            else if (EntityManager.Projectiles[i].ID == 700 && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                EntityManager.Enemies[u].OnHit(2, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                return;

                            }
                            else if (_Sprite == "Projectile_HowToTrainYourDragon" && EntityManager.Projectiles[i].isActive && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                // The dragon projectile hurts enemies only while its isActive flag
                                // is set.
                                EntityManager.Enemies[u].OnHit(1, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                return;

                            }

                            else if (EntityManager.Projectiles[i].ID == 7565 && EntityManager.Enemies[u].colliding(EntityManager.Projectiles[i]))
                            {
                                EntityManager.Enemies[u].OnHit(1, EntityManager.Projectiles[i].Owner, gameTime);
                                EntityManager.Projectiles[i].OnHit();
                                return;
                            }
                        }

                    }
                }
            }
            #endregion

            #region Player Hit Enemy / Player hit by Fireballs, charged shots, will die.

            // Shared by every check below, so at most one Respawn happens per call across all
            // avatars, whichever hazard is found first.
            bool playerRespawned = false;

            #region Flamethrower particles
            // Every active flamethrower particle within CollisionRadius of an avatar's sprite
            // middle respawns that avatar's player and is killed. This test checks only
            // Collidable, not the invincibility or death flags.
            for (int u = 0; u < GameManager.Flamethrower_ParticleSystem.Particles.Length; u++)
            {
                if (GameManager.Flamethrower_ParticleSystem.Particles[u].Active)
                {
                    for (int w = 0; w != EntityManager.PlayerAvatars.Count; w++)
                    {
                        if (EntityManager.PlayerAvatars[w].Collidable && playerRespawned == false && Maths.distance(EntityManager.PlayerAvatars[w].Location + EntityManager.PlayerAvatars[w].AnimationFlyWeight.SpriteMiddle, GameManager.Flamethrower_ParticleSystem.Particles[u].Position) < GameManager.Flamethrower_ParticleSystem.CollisionRadius)
                        {
                            GameManager.Players[EntityManager.PlayerAvatars[w].ID].Respawn();
                            GameManager.Flamethrower_ParticleSystem.Particles[u].Kill();
                            playerRespawned = true;
                        }
                    }
                }
            }
            #endregion

            for (int u = 0; u != EntityManager.PlayerAvatars.Count; u++)
            {



                // Enemy bullets and enemy contact count only while the player object is neither
                // invincible nor dead and the avatar itself is not dead.
                if (!GameManager.Players[EntityManager.PlayerAvatars.IndexOf(EntityManager.PlayerAvatars[u])].IsInvincible && !GameManager.Players[EntityManager.PlayerAvatars.IndexOf(EntityManager.PlayerAvatars[u])].isDead && !EntityManager.PlayerAvatars[u].isDead && !GameManager.Players[EntityManager.PlayerAvatars.IndexOf(EntityManager.PlayerAvatars[u])].IsInvincible)
                {

                    #region Enemy_Bullets


                    for (int w = 0; w != EntityManager.EnemyProjectiles.Count; w++)
                    {

                        _Sprite = EntityManager.EnemyProjectiles[w].AnimationFlyWeight.SpriteName;

                        // A touching enemy bullet is removed and the player respawned. Once
                        // playerRespawned is set, later overlaps in this call are ignored.
                        if (EntityManager.PlayerAvatars[u].colliding(EntityManager.EnemyProjectiles[w]) && playerRespawned  == false)
                        {
                            EntityManager.Remove(EntityManager.EnemyProjectiles[w]);
                            GameManager.Players[EntityManager.PlayerAvatars[u].ID].Respawn();
                            playerRespawned = true;
                        }
                    }
                    #endregion



                    for (int q = 0; q != EntityManager.Enemies.Count; q++)
                    {
                        // Enemies drawn with the Dragon1 sprite are skipped by this contact check.
                        if (EntityManager.Enemies[q].Collidable && EntityManager.Enemies[q].AnimationFlyWeight.SpriteName != "Dragon1")
                        {

                            if (EntityManager.PlayerAvatars[u].colliding(EntityManager.Enemies[q]) && playerRespawned == false)
                            {
                                // While the player is bursting, a state set by the charge weapon,
                                // contact deals 1 damage to the enemy instead of respawning the
                                // player, and playerRespawned stays false.
                                if (GameManager.Players[EntityManager.PlayerAvatars.IndexOf(EntityManager.PlayerAvatars[u])].IsBursting)
                                {
                                    EntityManager.Enemies[q].OnHit(1, GameManager.Players[EntityManager.PlayerAvatars.IndexOf(EntityManager.PlayerAvatars[u])], gameTime);
                                }
                                else
                                {

                                    #region respawn player
                                    GameManager.Players[EntityManager.PlayerAvatars[u].ID].Respawn();
                                    playerRespawned = true;

                                    #endregion
                                }
                            }
                        }
                    }
                }

                #region Collectible items
                // Pickups sit outside the invincibility check, so an invincible or dead player
                // still collects items. ItemType 0 calls OnHit with the avatar ID and ItemType 1
                // passes true as well, while any other type only plays the pickup sound.
                for (int q = 0; q != EntityManager.Items.Count; q++)
                {
                    if (EntityManager.PlayerAvatars[u].colliding(EntityManager.Items[q]))
                    {
                        GameManager._audio.PlaySound("Item Pickup_01-01", 0.6f);
                        if (EntityManager.Items[q].ItemType == 0)
                            EntityManager.Items[q].OnHit(EntityManager.PlayerAvatars[u].ID);
                        else if (EntityManager.Items[q].ItemType == 1)
                            EntityManager.Items[q].OnHit(EntityManager.PlayerAvatars[u].ID, true);


                    }
                }
                #endregion


            }
            #endregion
        }

        /// <summary>
        /// Builds integer rectangles, truncating each float toward zero, and reports whether their
        /// intersection has positive area. Example: (0,0,10,10) and (10,0,10,10) give left = right
        /// = 10, so rectangles whose edges only touch return false.
        /// </summary>
        public static Boolean BoundingRectangle(float x1, float y1, float width1, float height1, float x2, float y2, float width2, float height2)
        {
            Rectangle A = new Rectangle((int)x1, (int)y1, (int)width1, (int)height1);
            Rectangle B = new Rectangle((int)x2, (int)y2, (int)width2, (int)height2);

            int top = Math.Max(A.Top, B.Top);
            int bottom = Math.Min(A.Bottom, B.Bottom);
            int left = Math.Max(A.Left, B.Left);
            int right = Math.Min(A.Right, B.Right);


            if (top >= bottom || left >= right)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reports whether two textures placed at the given positions share at least one pixel
        /// where both alpha values are non-zero. It rejects early on bounding rectangles. Otherwise
        /// it copies both textures into Color arrays on every call and scans the shared rectangle
        /// row by row, stopping at the first such pixel.
        /// </summary>
        public static Boolean PerPixel(Texture2D Texture1, Texture2D Texture2, int text1X, int text1Y, int text2X, int text2Y)
        {
            // Iterate through the pixels

            Rectangle A = new Rectangle(text1X, text1Y, Texture1.Width, Texture1.Height);
            Rectangle B = new Rectangle(text2X, text2Y, Texture2.Width, Texture2.Height);

            if (!BoundingRectangle(A.X, A.Y, A.Width, A.Height, B.X, B.Y, B.Width, B.Height)) return false;

            Color[] data1 = new Color[Texture1.Width * Texture1.Height];
            Texture1.GetData(data1);
            Color[] data2 = new Color[Texture2.Width * Texture2.Height];
            Texture2.GetData(data2);

            int top = Math.Max(A.Top, B.Top);


            int bottom = Math.Min(A.Bottom, B.Bottom);
            int left = Math.Max(A.Left, B.Left);
            int right = Math.Min(A.Right, B.Right);


            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Maps a screen pixel to a row-major texture index: for A at (0,0) with width
                    // 10, screen pixel (3,2) reads data1[3 + 2 * 10] = data1[23].
                    Color color = data1[(x - A.Left) +
                        (y - A.Top) * A.Width];
                    Color color2 = data2[(x - B.Left) +
                        (y - B.Top) * B.Width];


                    if (color.A != 0 && color2.A != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion







    }
}
