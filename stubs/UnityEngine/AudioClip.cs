// Stand-in for UnityEngine.AudioClip (engine not available outside Unity): a sound asset, held by reference only.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
