/// <summary>
/// Declares no members, so it acts exactly as VfxParticleBase does.
/// </summary>
public sealed class VfxFlagConfetti : VfxParticleBase
{
}
