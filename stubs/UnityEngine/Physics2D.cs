// Stand-in for UnityEngine.Physics2D (engine not available outside Unity): there is no physics world, so a ray hits nothing.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D[0];
    }
}
