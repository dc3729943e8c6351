// Stand-in for UnityEngine.AssetBundle (engine not available outside Unity): a downloaded bundle of assets, held by reference only.
// LoadFromMemory makes one from any bytes it is given and none from no bytes; the contents are not read.
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        internal AssetBundle()
        {
        }

        public static AssetBundle LoadFromMemory(byte[] binary) => binary == null || binary.Length == 0 ? null : new AssetBundle();
    }
}
