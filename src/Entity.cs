using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Media;

namespace DvS
{
    /// <summary>
    /// A component for nearly every in game object!
    /// Including, but not limited to, each Projectile and Enemy!
    /// </summary>
    public class Entity
    {
        #region Variables

        /// <summary>
        /// Holds the position that components try to spawn at.
        /// </summary>
        public Vector2 PartSpawnAdjust;

        /// <summary>
        /// The location of this entity.
        /// </summary>
        public Vector2 Location;

        /// <summary>
        /// The middle of this object's sprite + its position
        /// </summary>
        public Vector2 FiringLocation { get { return Location + PartSpawnAdjust + AnimationFlyWeight.SpriteMiddle; } }    
        
        /// <summary>
        /// The speed of this object.
        /// </summary>
        public float Speed;

        /// <summary>
        /// The int version of the ID. (Telling us what type of object is is)
        /// </summary>
        public int ID;

        /// <summary>
        /// Used to tell the update functions whether or not the item is going to update.
        /// </summary>
        public bool isActive;

        /// <summary>
        /// Animation FlyWeight wraps a way to describe an animation in very little space, and draw it onto the screen easily and smoothly.
        /// </summary>
        public AnimationFlyWeight AnimationFlyWeight;
        /// <summary>
        /// The metaphorical direction pointing away from the yellow line.
        /// </summary>
        public float Direction = 0;

        /// <summary>
        /// Tells us whether or not to remove the enemy.
        /// </summary>
        public bool isDead;

        /// <summary>
        /// Whether or not this entity should be drawn.
        /// </summary>
        public bool DrawEntity = true;

        /// <summary>
        /// Storing the first health value for the health bar.
        /// </summary>
        public float health = 1;

        /// <summary>
        /// The Max health of the entity.
        /// </summary>
        public float mHealth = 1;
        /// <summary>
        /// A tool that lets us find if the entity is colliding.
        /// </summary>
        public bool Collidable = true;
        /// <summary>
        /// scale of the entity
        /// </summary>
        public float scale = 1.0f;

        //used for grabbing items on the map
        public bool CanGrab = true;

        public bool DirectionAlign = false;

        //Used in the Ambrosia.
        public int Hover;

        //Used in the Ambrosia for it's alpha
        public float Fade = 1.0f;

        //Gets the first texture, used in drawing with the Ambrtosia's HP.
        public Texture2D Texture1;

        //Used in itemGetter so the player can't get hurt while the item is in the middle of the screen
        public bool Invulnerable;

        /// <summary>
        /// Used to tell if the item is being picked up
        /// </summary>
        public bool GettingDragged;

        //an integer indicating the mesh that the skill will spawn when the player picks it up
        public int ItemType;

        #endregion

        #region Constructors

        public Entity() { }
        
        /// <summary>
        /// AnimationFlyWeight is only created here; an entity made with the empty constructor has
        /// none, and Update, Draw and colliding would fail on it.
        /// </summary>
        public Entity(Vector2 location, string spriteName, int id)
        {
            Location = location;
            AnimationFlyWeight = new AnimationFlyWeight(spriteName);
            ID = id;

            // The Ambrosia's id
            if (ID == 4000)
            {
                Collidable = false;
                Invulnerable = true;
                CanGrab = false;
                Speed = 0;
            }
        }
        #endregion

        #region UpdateAndDraw

        public virtual void UpdateDead(GameTime gameTime)
        {
        }

        public virtual void Update(GameTime gameTime)
        {
            // A dragged entity freezes completely: it does not move, its animation does not
            // advance and it is not removed even at zero health.
            if (GettingDragged == false)
            {
            // Basic speed formula.
            Location += Maths.pointOnACircle(Speed, Direction);
            AnimationFlyWeight.Update(gameTime, 1.0f);

            // If their health is set to zero, begin removal!
            if (health <= 0)
            {
                EntityManager.Remove(this);
            }
            }
        }

        public virtual void setGetDragged(bool isDragged)
        {
            GettingDragged = isDragged;
        }

        public virtual bool isGettingDragged()
        {
            return GettingDragged;
        }
        /// <summary>
        /// Draws the entity
        /// </summary>
        /// <param name="gameTime"></param>
        public virtual void Draw(GameTime gameTime)
        {
            // Direction - 3π/2 equals Direction + π/2 modulo a full turn. The sprite art is
            // rotated a quarter turn from the direction used by Maths.pointOnACircle. Fade scales
            // every channel, alpha included, so a lower Fade makes the sprite more transparent.
            if (DirectionAlign == true)
                AnimationFlyWeight.DrawRotated(gameTime, Location, SpriteEffects.None, 1.0f, new Color((int)(Fade * 255), (int)(Fade * 255), (int)(Fade * 255), (int)(Fade * 255)), scale, Direction - (float)(3 * Math.PI / 2));
            else
                AnimationFlyWeight.Draw(gameTime, Location, SpriteEffects.None, 1.0f, new Color((int)(Fade * 255), (int)(Fade * 255), (int)(Fade * 255), (int)(Fade * 255)), scale);
            
        }

        /// <summary>
        /// draws the entity with a shadow underneath it. 
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="shadowColor"></param>
        public virtual void DrawShadowed(GameTime gameTime, Color shadowColor)
        {
            // The shadow uses Direction + 3π/2, the turn EnemyEntity.Draw gives an aligned enemy;
            // Entity.Draw uses - 3π/2, half a turn away. It is pushed 110 pixels down and shrunk
            // to 75%.
            if (DirectionAlign == true)
                AnimationFlyWeight.DrawRotated(gameTime, Location + new Vector2(0, 110), SpriteEffects.None, 1.0f, shadowColor, scale * 0.75f, Direction + (float)(3 * Math.PI / 2));
            else
                AnimationFlyWeight.Draw(gameTime, Location + new Vector2(0, 110), SpriteEffects.None, 1.0f, shadowColor, scale * 0.75f);
        }

        //Streches the sprite with a glow by convience
        public virtual void DrawStrech(GameTime gameTime, float scale)
        {
            // The stretch uses a fixed 5 x 5 factor and adds 5 to the passed scale, so a scale of
            // 1 draws at 6. The parameter hides the scale field.
            AnimationFlyWeight.DrawStretched(gameTime, Location, SpriteEffects.None, 1.0f, Color.White, scale + 5.0f, new Vector2(5, 5), false);
        }
        #endregion
                
        #region OnHit

        /// <summary>
        /// These are all ways to call the object on hit functions
        /// </summary>
        #region Standard OnHits

        public virtual void OnHit()
        {
           // Every overload that does damage takes exactly one point of health whatever it is
           // passed. The float, (int, bool) and (float, Player, GameTime) overloads do nothing
           // unless overridden.
           health--;
        }
                        
        public virtual void OnHit(float GotHitButDidntDieButLostSomeHealth)
        {
        }

        public virtual void OnHit(Vector2 location)
        {
            health--;
        }

        public virtual void OnHit(int player)
        {
            health--;
        }

        public virtual void OnHit(GameTime gametime, Player player)
        {
            health--;
        }

        public virtual void OnHit(Player player)
        {
            health--;
        }

        public virtual void OnHit(GameTime gametime, Player player, Vector2 v)
        {
            health--;
        }

        public virtual void OnHit(bool ForItemGetter)
        {
            health--;
        }

        public virtual void OnHit(int player, bool isALevelUp)
        {
        }
        
        public virtual void OnHit(float health, Player player, GameTime gametime)
        {
        }
        #endregion

        #region Other behavior


        public virtual void Activate()
        {
        }
        #endregion

        #endregion

        #region

        /// <summary>
        /// This checks to see if the pixels of this entity overlap those of another entity.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public virtual bool colliding(Entity other)
        {
            string firstSpriteName = this.AnimationFlyWeight.SpriteName;
            string secondSpriteName = other.AnimationFlyWeight.SpriteName;

            float firstSpriteHeight = GameManager._Sprites[firstSpriteName].Height;
            float firstSpriteWidth = GameManager._Sprites[firstSpriteName].Width;
            float secondSpriteHeight = GameManager._Sprites[secondSpriteName].Height;
            float secondSpriteWidth = GameManager._Sprites[secondSpriteName].Width;

            // Sprite size is taken unscaled and positions are truncated to int, so an entity drawn
            // with scale other than 1 is tested at its original size. Only the first entry of
            // ColorData is checked, whatever frame is showing.
            Rectangle rectangleA = new Rectangle((int)Location.X, (int)Location.Y, (int)firstSpriteWidth, (int)firstSpriteHeight);
            Rectangle rectangleB = new Rectangle((int)other.Location.X, (int)other.Location.Y, (int)secondSpriteWidth, (int)secondSpriteHeight);
            return IntersectPixels(rectangleA, GameManager._Sprites[firstSpriteName].ColorData[0], rectangleB, GameManager._Sprites[secondSpriteName].ColorData[0]);

        }

        /// <summary>
        /// Walks only the overlap of the two rectangles; if they do not overlap, top &gt;= bottom
        /// or left &gt;= right and the loops never run, so the result is false. Each array is
        /// indexed as row-major with one byte per pixel and the rectangle's width as the row
        /// length, so an array shorter than width * height throws.
        /// </summary>
        private static bool IntersectPixels(Rectangle rectangleA, byte[] dataA, Rectangle rectangleB, byte[] dataB)
        {
            // Find the bounds of the rectangle intersection
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);

            // Check every point within the intersection bounds
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Get the color of both pixels at this point
                    byte colorA = dataA[(x - rectangleA.Left) +
                                                             (y - rectangleA.Top) * (rectangleA.Width)];

                    // The same global (x, y) is turned into a local index for each sprite. For
                    // example, x = 12, y = 7 with B at (10, 5) and width 4 gives index 2 + 2 * 4 =
                    // 10.
                    byte colorB = dataB[(x - rectangleB.Left) +
                                                             (y - rectangleB.Top) * (rectangleB.Width)];

                    // If both pixels are not completely transparent,
                    if (colorA != 0 && colorB != 0)
                    {
                        // then an intersection has been found
                        return true;
                    }
                }
            }
            // No intersection found
            return false;
        }
        /// <summary>
        /// This checks to see if two rectangles overlap
        /// </summary>
        /// <param name="x1"></param>
        /// <param name="y1"></param>
        /// <param name="width1"></param>
        /// <param name="height1"></param>
        /// <param name="x2"></param>
        /// <param name="y2"></param>
        /// <param name="width2"></param>
        /// <param name="height2"></param>
        /// <returns></returns>
        public static bool BoundingRectangle(float x1, float y1, float width1, float height1, float x2, float y2, float width2, float height2)
        {
            Rectangle rectangleA = new Rectangle((int)x1, (int)y1, (int)width1, (int)height1);
            Rectangle rectangleB = new Rectangle((int)x2, (int)y2, (int)width2, (int)height2);
            // Find the bounds of the rectangle intersection
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);
            // An edge-touching pair (right of one equals left of the other) gives left == right
            // and counts as no overlap. Zero or negative sizes never overlap.
            if (top >= bottom || left >= right)
                return false;
            return true;
        }        
        /// <summary>
        /// Per-pixel check between sprites; always reports no collision.
        /// </summary>
        /// <param name="sp1"></param>
        /// <param name="sp2"></param>
        /// <param name="rec1"></param>
        /// <param name="recA"></param>
        /// <param name="recB"></param>
        /// <returns></returns>
        public static bool PerPixel(Sprite sp1, Sprite sp2, Rectangle rec1, Rectangle recA, Rectangle recB)
        {
            return false;
        }

        public static bool PerPixel(Sprite sp1, Sprite sp2, Rectangle rec1)
        {
            return false;
        }

        /// <summary>
        /// Per-pixel check between textures; always reports no collision.
        /// </summary>
        public static bool PerPixel(Texture2D Texture1, Texture2D Texture2, Rectangle rec1, Rectangle rec2)
        {
            return false;
        }

        //Second version of PerPixel(), using texture positions instead
        public static bool PerPixel(Texture2D Texture1, Texture2D Texture2, int text1X, int text1Y, int text2X, int text2Y)
        {
            return false;
        }        
        #endregion
    }
}
