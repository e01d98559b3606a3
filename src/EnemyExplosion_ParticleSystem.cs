namespace DvS
{
    /// <summary>
    /// The burst where an enemy dies: the same short radial fire burst as FireExplosion, paired
    /// with EnemySmoke as FireExplosion is with SmokeExplosion. It needs no owner.
    /// </summary>
    public class EnemyExplosion_ParticleSystem : FireExplosion_ParticleSystem
    {
        public EnemyExplosion_ParticleSystem(Game1 game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }
    }
}
