/*
 * Wraps a web request's downloaded bytes as an asset bundle. The handler loads the bundle on first
 * access and caches it, and GetContent reaches that bundle from a request.
 */
namespace UnityEngine.Networking
{
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public sealed class DownloadHandlerAssetBundle : global::UnityEngine.Networking.DownloadHandler
    {
        private global::UnityEngine.AssetBundle bundle;

        /// <summary>
        /// A null load result is not cached, so each later read calls LoadFromMemory again.
        /// </summary>
        public global::UnityEngine.AssetBundle assetBundle { get { return bundle ?? (bundle = global::UnityEngine.AssetBundle.LoadFromMemory(received)); } }

        /// <summary>
        /// GetData and GetText both return null, so assetBundle is this handler's only view of the
        /// download.
        /// </summary>
        protected override byte[] GetData() { return default(byte[]); }
        protected override string GetText() { return default(string); }

        /// <summary>
        /// The bundle of the request's asset bundle handler; null for a request without one.
        /// </summary>
        public static global::UnityEngine.AssetBundle GetContent(global::UnityEngine.Networking.UnityWebRequest www) { return (www?.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle; }
    }
}
