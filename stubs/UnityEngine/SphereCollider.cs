// Stand-in for UnityEngine.SphereCollider (engine not available outside Unity): a sphere-shaped Collider with its center.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Center;

        public Vector3 center
        {
            get => m_Center;
            set => m_Center = value;
        }
    }
}
