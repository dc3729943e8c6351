// Stand-in for UnityEngine.ParticleSystem (engine not available outside Unity): a particle effect component that keeps whether it
// plays and how many particles it holds; nothing is emitted or drawn.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public int particleCount { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void Emit(int count) => particleCount += count;

        public void Clear() => particleCount = 0;
    }
}
