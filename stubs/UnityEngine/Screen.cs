// Stand-in for UnityEngine.Screen (engine not available outside Unity): a 1080x1920 portrait phone screen unless SetResolution changes it.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1080;

        public static int height { get; private set; } = 1920;

        public static float dpi => 420f;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
