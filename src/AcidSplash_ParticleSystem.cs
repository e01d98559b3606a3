namespace DvS
{
    /// <summary>
    /// The acid trail of the bounce shot: the same fixed, non-moving acid puff as AcidShield. It
    /// needs no owner.
    /// </summary>
    public class AcidSplash_ParticleSystem : AcidShield_ParticleSystem
    {
        public AcidSplash_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }
    }
}
