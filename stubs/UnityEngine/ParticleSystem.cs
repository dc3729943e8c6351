// Stand-in for UnityEngine.ParticleSystem (engine not available outside Unity): a particle effect component, held by reference only; nothing is emitted.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
    }
}
