using System;

namespace DvS
{
    /// <summary>
    /// A player's breaths. The three single breaths are bits, so the item index 0 fire, 1
    /// lightning, 2 acid becomes the flag 2 to that power (Player.EquipNewWeapon). The weapon in
    /// use is keyed by the OR of the two selected breaths, so every pair of different breaths has
    /// its own name, and a pair of the same breath is that breath.
    /// </summary>
    [Flags]
    public enum BreathType
    {
        Fire = 1,
        Lightning = 2,
        Acid = 4,
        FireTorrent = Fire | Lightning,
        HowToTrainYourDragon = Fire | Acid,
        SplitBounce = Lightning | Acid
    }
}
