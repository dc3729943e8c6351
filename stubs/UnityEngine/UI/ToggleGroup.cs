// Stand-in for uGUI's ToggleGroup (UI module not available outside Unity): the toggles of one choice, at most one of them on.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class ToggleGroup : MonoBehaviour
    {
        private readonly List<Toggle> m_Toggles = new List<Toggle>();

        internal void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle))
            {
                m_Toggles.Add(toggle);
            }
        }

        internal void UnregisterToggle(Toggle toggle) => m_Toggles.Remove(toggle);

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in m_Toggles.ToArray())
            {
                if (other != toggle)
                {
                    other.isOn = false;
                }
            }
        }

        public IEnumerable<Toggle> ActiveToggles() => m_Toggles.Where(t => t.isOn);
    }
}
