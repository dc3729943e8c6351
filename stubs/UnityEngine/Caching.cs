// Stand-in for UnityEngine.Caching (engine not available outside Unity): the asset bundle cache, always ready.
namespace UnityEngine
{
    public static class Caching
    {
        public static bool ready => true;
    }
}
