// Stand-in for UnityEngine.Device.Application (engine not available outside Unity): the device's view of UnityEngine.Application.
namespace UnityEngine.Device
{
    public static class Application
    {
        public static NetworkReachability internetReachability => UnityEngine.Application.internetReachability;
    }
}
