/*
 * Menu cursor that follows the owner's current control. Each Update it reads that control's
 * position and moves 30% of the remaining gap toward it, so it glides and slows as it closes in,
 * and Draw renders its sprite at the result.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DvS
{
    public class SelectionReticle : MenuControl
    {
        AnimationFlyWeight sprite;

        Vector2 destination;

        public SelectionReticle(Vector2 position, string spriteName, MenuControl owner)
        {
            this.selectable = false; ;
            Position = position;
            Owner = owner;
            sprite = new AnimationFlyWeight(spriteName);
            destination = position;
        }

        public override void Update(GameTime gameTime)
        {
            destination = Owner.GetCurrentControlPosition();

            Vector2 toDesired = Position - destination;
            float distanceToDesired = toDesired.Length();
            // This check skips the division when the cursor is already on target.
            if (distanceToDesired != 0)
            {
                Vector2 step = new Vector2();
                // The unit vector times the distance is just -toDesired, so each update covers 0.3
                // of the gap. From 100 px away it steps 30, then 21, then 14.7, per update rather
                // than per second.
                step += (-(toDesired / distanceToDesired) * distanceToDesired) * 0.3f;
                Position += step;
            }

        }

        public override void Draw(GameTime gameTime, Vector2 ContainerPosition)
        {
            sprite.Draw(gameTime, Position, SpriteEffects.None, 1.0f, Color.White, 1.0f);
        }

    }
}
