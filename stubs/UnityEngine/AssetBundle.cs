// Stand-in for UnityEngine.AssetBundle (engine not available outside Unity): a downloaded bundle of assets, held by reference only.
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        internal AssetBundle()
        {
        }
    }
}
