// Stand-in for UnityEngine.Shader (engine not available outside Unity): a named shader; Find hands out one object per name.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out Shader shader) || IsNull(shader))
            {
                shader = shaders[name] = new Shader { name = name };
            }
            return shader;
        }
    }
}
