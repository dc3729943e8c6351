// Stand-in for UnityEngine's Keyframe (engine not available outside Unity).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Carries no tangents, unlike Unity's Keyframe.
    /// </summary>
    [Serializable]
    public struct Keyframe
    {
        [SerializeField]
        private float m_Time;
        [SerializeField]
        private float m_Value;

        public Keyframe(float time, float value)
        {
            m_Time = time;
            m_Value = value;
        }

        public float time { get { return m_Time; } set { m_Time = value; } }
        public float value { get { return m_Value; } set { m_Value = value; } }
    }
}
