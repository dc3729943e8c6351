// Stand-in for UnityEngine's RaycastHit2D (engine not available outside Unity).
namespace UnityEngine
{
    [System.Serializable]
    public struct RaycastHit2D
    {
        public Vector2 point { get; set; }
    }
}
