// Stand-in for UnityEngine.PolygonCollider2D (engine not available outside Unity): a polygon-shaped Collider2D holding its paths (one, empty, when added); nothing collides.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class PolygonCollider2D : Collider2D
    {
        private readonly List<Vector2[]> paths = new List<Vector2[]> { new Vector2[0] };

        public int pathCount => paths.Count;

        public Vector2[] GetPath(int index) => (Vector2[])paths[index].Clone();

        public void SetPath(int index, Vector2[] points) => paths[index] = (Vector2[])points.Clone();
    }
}
