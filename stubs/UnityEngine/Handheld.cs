// Stand-in for UnityEngine.Handheld (engine not available outside Unity): there is no device to shake; Vibrate logs the call
// and counts it, so the host and the tests can see that the game vibrated.
namespace UnityEngine
{
    public static class Handheld
    {
        internal static int vibrations { get; private set; }

        public static void Vibrate()
        {
            vibrations++;
            Debug.Log("Handheld.Vibrate");
        }
    }
}
