/*
 * Defines an enemy that flies toward a destination enemy until it sits beside it, then plays a
 * catch sound and stops moving. The side it approaches from decides both where it stops and
 * whether its sprite is mirrored.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS {
    public class EnemyEntity_Capture : EnemyEntity {
        public EnemyEntity_Capture mate;
        public EnemyEntity destination;

        /// <summary>
        /// Has it arrived yet?
        /// </summary>
        public bool Arrived;

        /// <summary>
        /// Set only in the constructor, when the capturer starts strictly left of the destination;
        /// equal X counts as right.
        /// </summary>
        public bool left;

        /// <summary>
        /// True after the plane has reached it's destination, but may not be closed yet.
        /// </summary>
        public bool reached;

        public EnemyEntity_Capture(EnemyEntity dest, Vector2 loc) {
            this.destination = dest;
            this.Location = loc;
            this.health = .1f;
            this.mHealth = .1f;
            this.AnimationFlyWeight = new AnimationFlyWeight("Trapper");
            if (Location.X < destination.Location.X) {
                left = true;
            }
        }

        public override void Update(GameTime gameTime) {
            if (!reached) {
                Vector2 temp;

                if (left) {
                    // From the left, the target is the destination's sprite middle moved left by
                    // 25 plus this sprite's width and up by 60. For a 30 wide sprite and a middle
                    // at (200, 300), that is (145, 240).
                    temp = destination.Location + destination.AnimationFlyWeight.SpriteMiddle
                        - new Vector2(25f + AnimationFlyWeight.Dimensions.X, 60f);
                }

                else {
                    temp = destination.Location + destination.AnimationFlyWeight.SpriteMiddle - new Vector2(42f, 60f);
                }

                // Each step is 20 units, so a 20-unit threshold lets the last step snap onto the
                // target instead of overshooting back and forth.
                if (Maths.distance(Location + AnimationFlyWeight.SpriteMiddle, temp) < 20f) {
                    Location = temp;
                    reached = true;
                    GameManager._audio.PlaySound("Dragon_Catch");
                }

                else {
                    // Steps 20 units per update along the angle from this sprite's middle to the
                    // target.
                    this.Location += Maths.pointOnACircle(20f, Maths.angle(Location + AnimationFlyWeight.SpriteMiddle, temp));
                }
            }
        }

        public override void Draw(GameTime gameTime) {
            if (left) {
                AnimationFlyWeight.Draw(gameTime, Location, SpriteEffects.None, 1f, new Color(1f, 1f, 1f, fade), scale);
            }
            else {
                AnimationFlyWeight.Draw(gameTime, Location, SpriteEffects.FlipHorizontally, 1f, new Color(1f, 1f, 1f, fade), scale);
            }

            if (CurrentWeapon != null)
                CurrentWeapon.Draw(gameTime);
        }
    }
}
