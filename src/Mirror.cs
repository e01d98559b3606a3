namespace DvS
{
    /// <summary>
    /// How an enemy type's path is mirrored. Only the type is used; Spawn.ApplyMirror takes the
    /// mirroring as an int instead.
    /// </summary>
    public enum Mirror
    {
    }
}
