namespace DvS
{
    /// <summary>
    /// The volume AudioManager.CancelFade leaves the music at: the fade's starting volume or its
    /// target volume.
    /// </summary>
    public enum FadeCancelOptions
    {
        Source,
        Target
    }
}
