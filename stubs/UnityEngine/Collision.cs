// Stand-in for UnityEngine.Collision (engine not available outside Unity): the contact the plain Rigidbody's step reports,
// naming the other collider and its object.
namespace UnityEngine
{
    public class Collision
    {
        internal Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; }

        public GameObject gameObject => collider.gameObject;

        public Rigidbody rigidbody => collider.attachedRigidbody;
    }
}
