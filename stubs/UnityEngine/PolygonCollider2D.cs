// Stand-in for UnityEngine.PolygonCollider2D (engine not available outside Unity): a polygon-shaped Collider2D, held by reference only.
namespace UnityEngine
{
    public sealed class PolygonCollider2D : Collider2D
    {
    }
}
