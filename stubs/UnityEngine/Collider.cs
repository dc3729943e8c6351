// Stand-in for UnityEngine.Collider (engine not available outside Unity): a 3D collision shape that can be switched off; nothing collides.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }
    }
}
