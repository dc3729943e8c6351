// Stand-in for UnityEngine.Animator (engine not available outside Unity): the current state of its controller's single layer, one state per clip, whose time runs with game time while enabled; nothing is moved.
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        internal const string BaseLayer = "Base Layer.";

        [SerializeField]
        private RuntimeAnimatorController m_Controller;

        private AnimationClip state;
        private float startTime;
        private float startClock;
        private float frozenClock;
        private float enabledSince;
        private bool running;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set
            {
                m_Controller = value;
                state = null;
                Anchor(0f);
            }
        }

        /// <summary>
        /// Always empty here, whatever the controller holds, whereas Unity lists the controller's
        /// parameters.
        /// </summary>
        public AnimatorControllerParameter[] parameters => new AnimatorControllerParameter[0];

        private float Clock => running ? frozenClock + Time.time - enabledSince : frozenClock;

        private AnimationClip State
        {
            get
            {
                if (state == null && m_Controller != null)
                {
                    state = m_Controller.clips.FirstOrDefault(c => c != null);
                }
                return state;
            }
        }

        private float NormalizedTime => State.length > 0f ? startTime + (Clock - startClock) / State.length : startTime;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => State == null ? default : new AnimatorStateInfo(State.name, State.length, NormalizedTime);

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
            => State == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo(State) };

        /// <summary>
        /// The layer argument is ignored too, so the hash is matched only against the clips of the
        /// one layer.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            AnimationClip target = stateNameHash == 0 ? State : m_Controller?.clips.FirstOrDefault(c => c != null && (Hash(c.name) == stateNameHash || Hash(BaseLayer + c.name) == stateNameHash));
            if (target == null)
            {
                Debug.LogWarning("Animator.GotoState: State could not be found");
                return;
            }
            float time = float.IsNegativeInfinity(normalizedTime) ? (target == State ? NormalizedTime : 0f) : normalizedTime;
            state = target;
            Anchor(time);
        }

        private void Anchor(float normalizedTime)
        {
            startTime = normalizedTime;
            startClock = Clock;
        }

        private void OnEnable()
        {
            enabledSince = Time.time;
            running = true;
            state = null;
            Anchor(0f);
        }

        private void OnDisable()
        {
            frozenClock = Clock;
            running = false;
        }

        internal static int Hash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return (int)~crc;
        }
    }
}
