/// <summary>
/// Particle effect that adds nothing to the VfxParticleBase behaviour.
/// </summary>
public sealed class VfxShake : VfxParticleBase
{
}
