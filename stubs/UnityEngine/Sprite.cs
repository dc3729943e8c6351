// Stand-in for UnityEngine.Sprite (engine not available outside Unity): a sprite asset, held by reference only.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }
    }
}
