// Stand-in for UnityEngine.Font (engine not available outside Unity): a font asset, held by reference only.
namespace UnityEngine
{
    public sealed class Font : Object
    {
    }
}
