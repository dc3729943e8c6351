// Stand-in for UnityEngine.Networking's download handlers (engine not available outside Unity): each keeps the bytes its request
// received; the buffer gives them as bytes or UTF-8 text, the texture handler decodes them into a Texture2D. As in the engine the base
// has sequential layout, which the repo's own DownloadHandlerAssetBundle (sequential too) needs to derive from it.
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine.Networking
{
    [StructLayout(LayoutKind.Sequential)]
    public class DownloadHandler
    {
        internal byte[] received;

        public byte[] data => GetData();

        public string text => GetText();

        protected virtual byte[] GetData() => received;

        protected virtual string GetText() => received == null ? null : Encoding.UTF8.GetString(received);
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private Texture2D decoded;

        public Texture2D texture
        {
            get
            {
                if (decoded == null && received != null)
                {
                    decoded = new Texture2D(2, 2);
                    decoded.LoadImage(received);
                }
                return decoded;
            }
        }
    }
}
