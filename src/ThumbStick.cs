namespace DvS
{
    /// <summary>
    /// Which thumb stick of a game pad.
    /// </summary>
    public enum ThumbStick
    {
        Left,
        Right
    }
}
