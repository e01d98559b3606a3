/*
 * A harpoon fired by an enemy at speed 10 with no owner set, drawn with the Harpoon animation in
 * place of the base class's pFire.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Projectile_EnemyHarpoon : ProjectileEntity
    {
        private Entity Target;
        public double timeToDisappear = 10.0d;
        public bool embedded = false;
        public Projectile_EnemyHarpoon(Vector2 location, float dir)
            : base(location, dir, 10f)
        {
            // Replaces the animation the base constructor made, so the following shift by
            // SpriteMiddle uses the harpoon's frame size.
            AnimationFlyWeight = new AnimationFlyWeight("Harpoon");
            Location -= AnimationFlyWeight.SpriteMiddle;
        }

        public override void Draw(GameTime gameTime)
        {
            // Only a direction of exactly 0 draws unflipped; any other direction mirrors the
            // sprite.
            if (Direction == 0f)
                AnimationFlyWeight.Draw(gameTime, Location, SpriteEffects.None, 1f, Color.White, 1f);
            else
                AnimationFlyWeight.Draw(gameTime, Location, SpriteEffects.FlipHorizontally, 1f, Color.White, 1f);
        }
    }
}
