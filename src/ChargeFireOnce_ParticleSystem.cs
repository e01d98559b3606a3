namespace DvS
{
    /// <summary>
    /// The puff of the fire breath's dash: one ChargeLightOnce particle. Its owner must be given,
    /// since the direction comes from the owner's avatar.
    /// </summary>
    public class ChargeFireOnce_ParticleSystem : ChargeLightOnce_ParticleSystem
    {
        public ChargeFireOnce_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }
    }
}
