/*
 * Gives the owner a short speed burst on a key press and ends it from Update. KeyPress adds speed
 * and sets both this weapon's bursting flag and the owner's. Update counts down the cooldown and
 * the 0.2 s burst, then clears both flags.
 */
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
                if (BurstLenght > 0)
                {
                    BurstLenght -= gameTime.ElapsedGameTime.TotalSeconds;
                }
                else
                {
                    isBurstingWithENERGY = false;
                    // Speed is set to 0 rather than lowered by 21, so any speed the avatar held
                    // before the burst is dropped too.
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
            // A burst starts the 0.8 cooldown, so presses during a burst are ignored.
            if (CooldownTimer > 0) return;
            CooldownTimer = Cooldown;

            isBurstingWithENERGY = true;
            this.Owner.IsBursting = true;
            // Each burst adds 21 to the current speed.
            Owner.Avatar.Speed += 21;
        }
    }
}
