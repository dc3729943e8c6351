// Stand-in for UnityEngine.Screen (engine not available outside Unity): a 1080x1920 portrait phone screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; } = 1080;

        public static int height { get; } = 1920;
    }
}
