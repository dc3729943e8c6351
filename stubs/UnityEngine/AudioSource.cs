// Stand-in for UnityEngine.AudioSource (engine not available outside Unity): a sound-playing component, held by reference only; no sound is made.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
    }
}
