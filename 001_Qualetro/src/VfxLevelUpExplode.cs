/// <summary>
/// An empty subclass; every behaviour comes from VfxParticleBase unchanged.
/// </summary>
public sealed class VfxLevelUpExplode : VfxParticleBase
{
}
