// Stand-in for UnityEngine.Networking.UnityWebRequestAssetBundle (engine not available outside Unity): a GET whose answer is read
// as an asset bundle. The engine's bundle cache is not rebuilt: version and crc are taken and the bundle is always downloaded.
namespace UnityEngine.Networking
{
    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc)
        {
            UnityWebRequest request = UnityWebRequest.Get(uri);
            request.downloadHandler = new DownloadHandlerAssetBundle();
            return request;
        }
    }
}
