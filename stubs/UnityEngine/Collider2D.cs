// Stand-in for UnityEngine.Collider2D (engine not available outside Unity): a 2D collision shape; with no shape data its bounds are the point at its position.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
}
