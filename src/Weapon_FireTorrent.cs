using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DvS
{
    public class Weapon_FireTorrent : Weapon
    {
        private bool isBurstingWithENERGY = false;
        private double BurstLenght = 0.2;

        public Weapon_FireTorrent(Player owner) : base(owner)
        {
            this.Cooldown = 0.8;
        }

        public override void Update(GameTime gameTime)
        {
            if (CooldownTimer > 0)
                CooldownTimer -= gameTime.ElapsedGameTime.TotalSeconds;

            if (isBurstingWithENERGY == true)
            {
                // The burst lasts 0.2 seconds; once it ends, speed is zeroed and the length is
                // reset for the next burst.
                if (BurstLenght > 0)
                {
                    BurstLenght -= gameTime.ElapsedGameTime.TotalSeconds;
                }
                else
                {
                    isBurstingWithENERGY = false;
                    Owner.Avatar.Speed = 0;
                    BurstLenght = 0.2;
                    this.Owner.IsBursting = false;
                }
            }
        }

        public override void KeyDown()
        {
  
        }
        
        public override void KeyPress()
        {
            // CooldownTimer is never set here, so the 0.8 cooldown does not yet limit bursts.
            if (CooldownTimer > 0) return;

            isBurstingWithENERGY = true;
            this.Owner.IsBursting = true;
            // Each press adds 21 to the current speed, so presses during a burst add together.
            Owner.Avatar.Speed += 21;
        }
    }
}
