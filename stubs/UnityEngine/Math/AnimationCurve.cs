// Stand-in for UnityEngine's AnimationCurve (engine not available outside Unity).
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField]
        private Keyframe[] m_Keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public AnimationCurve()
        {
            m_Keys = new Keyframe[0];
        }

        public Keyframe[] keys
        {
            get
            {
                return (Keyframe[])m_Keys.Clone();
            }
            set
            {
                m_Keys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public int length { get { return m_Keys.Length; } }

        /// <summary>
        /// Draws straight lines between neighbouring keys; Unity instead uses a Hermite curve
        /// shaped by each key's tangents, so only the values at the keys agree.
        /// </summary>
        public float Evaluate(float time)
        {
            if (m_Keys.Length == 0)
            {
                return 0f;
            }
            if (time <= m_Keys[0].time)
            {
                return m_Keys[0].value;
            }
            for (int i = 1; i < m_Keys.Length; i++)
            {
                Keyframe a = m_Keys[i - 1];
                Keyframe b = m_Keys[i];
                if (time <= b.time)
                {
                    float span = b.time - a.time;
                    return span > 0f ? a.value + (b.value - a.value) * ((time - a.time) / span) : b.value;
                }
            }
            return m_Keys[m_Keys.Length - 1].value;
        }
    }
}
