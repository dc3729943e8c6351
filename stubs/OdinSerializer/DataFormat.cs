// Stand-in for OdinSerializer's DataFormat (not on NuGet): the format callers name; the stand-in writes MessagePack for it.
namespace OdinSerializer
{
    public enum DataFormat
    {
        Binary = 0
    }
}
