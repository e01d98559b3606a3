namespace DvS
{
    /// <summary>
    /// The particle effect of a level zone. Level data stores it as this number, so keep the values
    /// fixed.
    /// </summary>
    public enum ZoneParticle
    {
        Well = 0,
        Waterfall = 1
    }
}
