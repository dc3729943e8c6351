// Stand-in for UnityEngine.AnimationClip (engine not available outside Unity): a named animation of a given length in seconds; it moves nothing.
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        public float length { get; internal set; }
    }
}
