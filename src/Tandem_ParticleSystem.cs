namespace DvS
{
    /// <summary>
    /// The dots along the Tandem link: the chain-lightning bolt, one particle that stays 0.2 s where it
    /// is put. It needs no owner.
    /// </summary>
    public class Tandem_ParticleSystem : Chainlightning_ParticleSystem
    {
        public Tandem_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }
    }
}
