namespace DvS
{
    /// <summary>
    /// The enemy weapons made by EnemyWeapon.GetWeapon. Level data stores a spawn's ENEMYWEAPON as
    /// this number, so keep the values fixed.
    /// </summary>
    public enum WeaponIndex
    {
        Normal = 0,
        QuadShot = 1,
        Harpoon = 2,
        BeamShot = 3,
        FlameThrower = 4,
        DoubleShot = 5,
        PowerShot = 6,
        Kamikazi = 7,
        TripleShot = 8,
        TrapMe = 9,
        FireTwoShotAtPlayer = 10,
        FireOneShotAtPlayer = 11
    }
}
