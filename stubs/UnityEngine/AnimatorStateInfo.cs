// Stand-in for UnityEngine.AnimatorStateInfo (engine not available outside Unity): the state an Animator layer is in, its length and how far it has played.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string fullPath;

        internal AnimatorStateInfo(string shortName, float length, float normalizedTime)
        {
            fullPath = Animator.BaseLayer + shortName;
            fullPathHash = Animator.Hash(fullPath);
            shortNameHash = Animator.Hash(shortName);
            this.length = length;
            this.normalizedTime = normalizedTime;
        }

        public int fullPathHash { get; }

        public int shortNameHash { get; }

        public float length { get; }

        public float normalizedTime { get; }

        public bool IsName(string name) => fullPath != null && (Animator.Hash(name) == fullPathHash || Animator.Hash(name) == shortNameHash);
    }
}
