// Stand-in for UnityEngine.Animation (engine not available outside Unity): the legacy player of the clips it holds, one AnimationState per clip, whose time runs with game time while the component is enabled; nothing is moved.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Animation : Behaviour, IEnumerable
    {
        [SerializeField]
        private AnimationClip m_Animation;

        [SerializeField]
        private AnimationClip[] m_Animations = new AnimationClip[0];

        [SerializeField]
        private WrapMode m_WrapMode = WrapMode.Default;

        [SerializeField]
        private bool m_PlayAutomatically = true;

        private readonly List<AnimationState> states = new List<AnimationState>();
        private float frozenClock;
        private float enabledSince;
        private bool running;

        public AnimationClip clip
        {
            get => m_Animation;
            set => m_Animation = value;
        }

        public AnimationState this[string name] => States().Find(s => s.name == name);

        internal float Clock => running ? frozenClock + Time.time - enabledSince : frozenClock;

        internal WrapMode WrapMode => m_WrapMode;

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.Playing;
        }

        public bool Play() => m_Animation != null && Play(m_Animation.name);

        /// <summary>
        /// Unity's Play stops only the states in the same layer as the named clip; this stub has no
        /// layers and stops every other state it holds.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!\nPlease attach an animation clip with the name '" + animation + "' to this game object.");
                return false;
            }
            foreach (AnimationState other in states.Where(s => s != state))
            {
                other.Stop();
            }
            state.Play();
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState state in States())
            {
                state.Stop();
            }
        }

        public IEnumerator GetEnumerator() => States().ToList().GetEnumerator();

        private List<AnimationState> States()
        {
            foreach (AnimationClip animationClip in (m_Animations ?? new AnimationClip[0]).Append(m_Animation))
            {
                if (animationClip != null && !states.Exists(s => s.name == animationClip.name))
                {
                    states.Add(new AnimationState(this, animationClip));
                }
            }
            return states;
        }

        private void OnEnable()
        {
            enabledSince = Time.time;
            running = true;
            if (m_PlayAutomatically && m_Animation != null)
            {
                Play();
            }
        }

        private void OnDisable()
        {
            frozenClock = Clock;
            running = false;
        }
    }
}
