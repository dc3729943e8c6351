/// <summary>
/// Nothing is declared here; VfxParticleBase supplies all of its behaviour.
/// </summary>
public sealed class VfxMagnetExplode : VfxParticleBase
{
}
