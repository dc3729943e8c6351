// Stand-in for uGUI's Selectable (UI module not available outside Unity): the base of controls, which can be made non-interactable.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        [SerializeField]
        private bool m_Interactable = true;

        public bool interactable
        {
            get => m_Interactable;
            set => m_Interactable = value;
        }
    }
}
