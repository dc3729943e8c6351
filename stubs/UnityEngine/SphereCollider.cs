// Stand-in for UnityEngine.SphereCollider (engine not available outside Unity): a sphere-shaped Collider with its center and
// radius; the plain Rigidbody's step reports the contacts of two overlapping spheres.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Center;

        [SerializeField]
        private float m_Radius = 0.5f;

        public Vector3 center
        {
            get => m_Center;
            set => m_Center = value;
        }

        public float radius
        {
            get => m_Radius;
            set => m_Radius = value;
        }

        internal Vector3 worldCenter => transform.position + transform.rotation * Vector3.Scale(m_Center, transform.lossyScale);

        internal float worldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return m_Radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
            }
        }
    }
}
