namespace DvS
{
    /// <summary>
    /// What a player's dragon is doing, which picks its animation: gliding in a direction,
    /// hovering in place, or dead.
    /// </summary>
    public enum State
    {
        Neutral,
        Left,
        Right,
        Forward,
        Backward,
        Dead
    }
}
