// Stand-in for uGUI's Slider (UI module not available outside Unity): a value between minValue and maxValue that raises
// onValueChanged when it changes.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public class SliderEvent : Events.UnityEvent<float>
        {
        }

        [SerializeField]
        private float m_MinValue;

        [SerializeField]
        private float m_MaxValue = 1f;

        [SerializeField]
        private float m_Value;

        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get => m_Value;
            set
            {
                float clamped = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (m_Value == clamped)
                {
                    return;
                }
                m_Value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }
}
