// Stand-in for UnityEngine.AnimatorClipInfo (engine not available outside Unity): the clip an Animator layer is playing.
namespace UnityEngine
{
    public struct AnimatorClipInfo
    {
        internal AnimatorClipInfo(AnimationClip clip)
        {
            this.clip = clip;
        }

        public AnimationClip clip { get; }
    }
}
