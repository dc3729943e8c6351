// Stand-in for UnityEngine.Collider (engine not available outside Unity): a 3D collision shape that can be switched off, and the
// Rigidbody it belongs to (on its object or a parent). Only spheres report contacts (see Rigidbody).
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

        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }
}
