/*
 * Runs a boss enemy along the top of the screen. It flies to a spot, then, on separate millisecond
 * countdowns, picks new spots, turns, fires and dives straight down. Each countdown only raises a
 * flag or swaps a target, and the later steps of Update act on them in order, ending with the
 * movement step. At 10 health or below it stops attacking. It is invulnerable from construction
 * until it first reaches its destination.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace DvS
{
    public class ExcaliburLanvoro : EnemyEntity
    {
        public ExcaliburLanvoro(Vector2 past)
        {
            health = 100;
            mHealth = 100;
            Speed = 500;
            AnimationFlyWeight = new AnimationFlyWeight("ExcaliburLanvoro");
            PastPosition = past - AnimationFlyWeight.SpriteMiddle;
            CurrentWeapon = new EnemyWeapon_ExcaliburShot(this);
            // The first spot puts the sprite's middle at x 640, y 20, and the return from a dive
            // uses the same spot.
            Destination = new Vector2(640, 20) - new Vector2(AnimationFlyWeight.SpriteMiddle.X, 0);
            Invulnerable = true;
            DirectionAlign = true;
        }

        private Vector2 PastPosition;
        private float displayDirection;
        private bool destinationBased = true;
        /// <summary>
        /// The fire delay is randomFloat(1) times 10000 plus 5000 ms; e.g. a draw of .5 gives 10000
        /// ms.
        /// </summary>
        float fireCoolDown = Maths.randomFloat(1) * 10000 + 5000;
        float newSpotCoolDown = 2000;
        float directionRotateCoolDown = 2500;
        float directionAdjust;
        bool stab, shoot;
        /// <summary>
        /// This starts at zero, so the first Update drives it negative and the boss dives at once.
        /// </summary>
        float stabCoolDown;
        bool startDieing;
        bool BlowingUpSoundPlaying;

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }

        public void OkStartDieing()
        {
            startDieing = true;
        }

        public override void Update(GameTime gameTime)
        {
            // After damage, Fade flickers while flickerFrames remain, then returns to 1; e.g.
            // flickerValue 2000 becomes 375, giving Fade .375.
            if (health != mHealth && flickerFrames > 0)
            {
                flickerValue -= 1625;
                Fade = (float)flickerValue % 1000 / 1000;
                flickerFrames--;
            }
            else
                Fade = 1;

            // At 10 health or below, both attack countdowns are reset to 100000 ms every frame, so
            // no new shot or dive starts. Health stays pinned at 9 until OkStartDieing, then drops
            // 1.8 per second.
            if (health <= 10)
            {
                stabCoolDown = 100000;
                fireCoolDown = 100000;
                if (!startDieing)
                    health = 9;
                else
                {
                    health -= 1.8f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
            }

            // Update the weapon to handle circle the cooldown and shooting.
            CurrentWeapon.Update(gameTime);

            stabCoolDown -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            fireCoolDown -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (!stab)
            {
                newSpotCoolDown -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                directionRotateCoolDown -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            }

            if (fireCoolDown < 0)
            {
                shoot = true;
            }
            if (stabCoolDown < 0)
            {
                stab = true;
            }
            if (newSpotCoolDown < 0 && !stab)
            {
                // Speed goes back to 500 because arriving set it to 0; the new spot is
                // randomFloat(1) times 1080 across, at y 20.
                Speed = 500;
                newSpotCoolDown = Maths.randomFloat(1) * 1000 + 1000;
                Destination = new Vector2(Maths.randomFloat(1) * 1080, 20);
            }
            if (directionRotateCoolDown < 0 && !stab)
            {
                directionAdjust = Maths.randomFloat(1.5f) - Maths.randomFloat(1.5f);
                directionRotateCoolDown = Maths.randomFloat(1) * 1000 + 1000;
            }

            // This is taken before the dive speeds up, so this frame moves at last frame's speed.
            float distanceToTravel = Speed * (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (shoot)
            {
                Fire();
                fireCoolDown = Maths.randomFloat(1) * 10000 + 5000;
                shoot = false;
            }

            if (stab)
            {
                Direction = MathHelper.PiOver2;
                destinationBased = false;
                displayDirection = MathHelper.PiOver2;
                // Speed rises 10000 per second; e.g. from a halt, 0.1 s of diving reaches 1000.
                Speed += 10000 * (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Past y 720 the dive ends and a fresh delay is drawn. Speed is not reset, so the
                // trip back starts at dive speed.
                if (Location.Y > 720)
                {
                    stabCoolDown = Maths.randomFloat(1) * 10000 + 5000;
                    stab = false;
                    destinationBased = true;
                    Destination = new Vector2(640, 20) - new Vector2(AnimationFlyWeight.SpriteMiddle.X, 0);
                }
            }

            float distanceToDestination = Maths.distance(Destination, Location);

            // While steering and farther than one step, it steps toward Destination; during a dive
            // it steps along Direction; otherwise it snaps onto Destination, so it never
            // overshoots.
            if (distanceToDestination > distanceToTravel && destinationBased)
                Location += Maths.pointOnACircle(distanceToTravel, Maths.angle(Location, Destination));
            else if (!destinationBased)
                Location += Maths.pointOnACircle(distanceToTravel, Direction);
            else
            {
                // This runs on every arrived frame while the turn countdown is under 500 ms, so
                // directionAdjust adds up many times, up to about 30 at 60 frames per second.
                if (directionRotateCoolDown < 500 && !stab)
                {
                    Direction += directionAdjust;
                    displayDirection = Direction;
                }
                Location = Destination;
                Speed = 0;
                // Holding its spot clears the invulnerability the ship enters with and that each
                // hit leaves, so a ship at its spot takes hit after hit.
                Invulnerable = false;
            }
        }
    }
}
