namespace UnityEngine.Networking
{
    /// <summary>
    /// Sequential layout keeps fields in declaration order when marshaled.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public sealed class DownloadHandlerAssetBundle : global::UnityEngine.Networking.DownloadHandler
    {
        protected override byte[] GetData() { return default(byte[]); }
        protected override string GetText() { return default(string); }

        /// <summary>
        /// Returns null for every request, including a null one.
        /// </summary>
        public static global::UnityEngine.AssetBundle GetContent(global::UnityEngine.Networking.UnityWebRequest www) { return default(global::UnityEngine.AssetBundle); }
    }
}
