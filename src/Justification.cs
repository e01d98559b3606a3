namespace DvS
{
    /// <summary>
    /// Where a menu theme places the text on its buttons.
    /// </summary>
    public enum Justification
    {
        Left,
        Center,
        Right
    }
}
