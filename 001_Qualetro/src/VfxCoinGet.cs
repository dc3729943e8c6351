/// <summary>
/// Declares nothing of its own and inherits every behaviour from VfxParticleBase.
/// </summary>
public sealed class VfxCoinGet : VfxParticleBase
{
}
