// Stand-in for UnityEngine.TextAsset (engine not available outside Unity): a text or binary file loaded through Resources.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset()
        {
            bytes = new byte[0];
        }

        internal TextAsset(byte[] data)
        {
            bytes = data;
        }

        public byte[] bytes { get; }

        public string text => Encoding.UTF8.GetString(bytes);
    }
}
