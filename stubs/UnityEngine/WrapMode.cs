// Stand-in for UnityEngine.WrapMode (engine not available outside Unity): what an animation does when it reaches its end.
namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1
    }
}
