// Stand-in for UnityEngine.Texture (engine not available outside Unity): the base of image assets, holding their size in pixels.
namespace UnityEngine
{
    public class Texture : Object
    {
        protected Texture()
        {
        }

        public int width { get; protected set; }

        public int height { get; protected set; }
    }
}
