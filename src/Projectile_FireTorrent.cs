/*
 * Defines a fire-torrent projectile with two modes chosen by the constructor. The four-argument
 * form slows to a stop, starts spinning an effect animation once its distance timer runs out, and
 * triggers its hit handler after three seconds. The player form stays on that player's firing
 * location, always draws the spinning effect, and after six seconds triggers its hit handler and
 * calls the owner's UnBecomeFireTorrent. OnHit acts only after such a timeout and then resets both
 * timers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace DvS
{
    public class Projectile_FireTorrent: ProjectileEntity
    {
        Entity Target;
        /// <summary>
        /// Counted down in seconds only in the four-argument mode; at zero or below, the torrent
        /// stops, spins and draws its effect.
        /// </summary>
        public double DistanceReached = 1;
        public double timeToDisappear = 3;
        bool isGone = false;
        bool isPlayer = false;
        int PlayerNumber;
        float rotation = 0f;
        float startSpeed = 0f;

        AnimationFlyWeight effect;

        public Projectile_FireTorrent(Player owner, Vector2 location, float direction, float speed)
            : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_FireTorrent");
            effect = new AnimationFlyWeight("efFireTorrent");
            startSpeed = speed;
            Location = Location - AnimationFlyWeight.SpriteMiddle;
        }
        /// <summary>
        /// The number indexes EntityManager.PlayerAvatars and switches on player mode with a
        /// six-second lifetime.
        /// </summary>
        public Projectile_FireTorrent(Player owner, Vector2 location, float direction, float speed, int number)
            : base(owner, location, direction, speed)
        {
            AnimationFlyWeight = new AnimationFlyWeight("Projectile_FireTorrent");
            effect = new AnimationFlyWeight("efFireTorrent");
            isPlayer = true;
            PlayerNumber = number;
            timeToDisappear = 6;
            startSpeed = speed;
            Location = Location - AnimationFlyWeight.SpriteMiddle;
        }
        public override void OnHit()
        {
            // Only a timeout sets isGone, so calls from anywhere else do nothing here; after a
            // timed-out hit, the timers restart at 4 seconds and 1 second.
            if (isGone)
            {
                base.OnHit();
                isGone = false;
                timeToDisappear = 4;
                DistanceReached = 1;
            }
        }
        public override void Update(GameTime gameTime)
        {
            if (isPlayer == false)
            {
                base.Update(gameTime);
                DistanceReached -= gameTime.ElapsedGameTime.TotalSeconds;
                timeToDisappear -= gameTime.ElapsedGameTime.TotalSeconds;
                // Speed drops by 1.5 times the launch speed per second, so it reaches zero after
                // about 0.67 seconds, e.g. 12 falls by 18 per second, and stays there.
                Speed -= (float)gameTime.ElapsedGameTime.TotalSeconds * startSpeed * 1.5f;
                if (Speed < 0)
                    Speed = 0;

                if (DistanceReached <= 0)
                {
                    Speed = 0;
                    // Rotation grows per update rather than per second, so the spin speed follows
                    // the update rate.
                    rotation += 0.15f;
                }

                if (timeToDisappear <= 0)
                {
                    isGone = true;
                    OnHit();
                }
            }
            else
            {
                base.Update(gameTime);
                rotation += 0.3f;
                // Set after the base update, so the torrent stays on the player's firing point
                // whatever the base update did to Location.
                Location = EntityManager.PlayerAvatars[PlayerNumber].FiringLocation; 
                timeToDisappear -= gameTime.ElapsedGameTime.TotalSeconds;
                if (timeToDisappear <= 0)
                {
                    isGone = true;
                    OnHit();
                    // OnHit has already reset the timer to 4 seconds, so this runs once per expiry
                    // and not on every later update.
                    Owner.UnBecomeFireTorrent();
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // The effect is drawn three times with different flips and spin rates (double, minus
            // half and single the rotation) to form a swirl, and the base sprite is drawn after
            // it.
            if (DistanceReached <= 0 || isPlayer)
            {
                effect.DrawRotated(gameTime, Location, SpriteEffects.None, 1f, Color.White, 1f, rotation * 2);
                effect.DrawRotated(gameTime, Location, SpriteEffects.FlipHorizontally, 1f, Color.White, 1f, rotation * -1f/2f);
                effect.DrawRotated(gameTime, Location, SpriteEffects.FlipVertically, 1f, Color.White, 1f, rotation);
            }
            base.Draw(gameTime);
        }
    }
}
