// Stand-in for UnityEngine.RuntimeAnimatorController (engine not available outside Unity): an animator controller asset and the clips its states play, the first being the default state.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        internal AnimationClip[] clips = new AnimationClip[0];

        public AnimationClip[] animationClips => (AnimationClip[])clips.Clone();
    }
}
