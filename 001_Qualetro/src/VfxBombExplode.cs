/// <summary>
/// Adds no members of its own, so all of its behaviour comes from VfxParticleBase.
/// </summary>
public sealed class VfxBombExplode : VfxParticleBase
{
}
