namespace DvS
{
    /// <summary>
    /// Names the routines in AI.AIRoutines. Level data stores a spawn's AITYPE as this number, and
    /// a spawn without one gets 0, so keep the values fixed.
    /// </summary>
    public enum AIType
    {
        FlyDownQuick = 0,
        FlyToClosestSomethingAndPullItAway = 1,
        HarpoonPlayer = 2
    }
}
