// Stand-in for UnityEngine.TransparencySortMode (engine not available outside Unity): how a Camera orders transparent objects.
namespace UnityEngine
{
    public enum TransparencySortMode
    {
        Default,
        Perspective,
        Orthographic,
        CustomAxis
    }
}
