namespace DvS
{
    /// <summary>
    /// A direction a thumb stick can be pushed past its threshold in.
    /// </summary>
    public enum ThumbStickDirection
    {
        Up,
        Down,
        Left,
        Right
    }
}
