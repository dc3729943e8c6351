// Stand-in for uGUI's Toggle (UI module not available outside Unity): an on/off value that raises onValueChanged when it changes;
// in a group, turning one on turns the others off.
namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public class ToggleEvent : Events.UnityEvent<bool>
        {
        }

        [SerializeField]
        private ToggleGroup m_Group;

        [SerializeField]
        private bool m_IsOn;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                m_Group?.UnregisterToggle(this);
                m_Group = value;
                if (isActiveAndEnabled)
                {
                    m_Group?.RegisterToggle(this);
                }
            }
        }

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                if (value && m_Group != null && isActiveAndEnabled)
                {
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(value);
            }
        }

        private void OnEnable()
        {
            m_Group?.RegisterToggle(this);
        }

        private void OnDisable()
        {
            m_Group?.UnregisterToggle(this);
        }
    }
}
