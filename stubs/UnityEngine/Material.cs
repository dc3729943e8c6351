// Stand-in for UnityEngine.Material (engine not available outside Unity): a shader name, a render queue, the main texture and a table of the colour and float properties set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        private Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            renderQueue = source.renderQueue;
            mainTexture = source.mainTexture;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Shader shader { get; set; }

        /// <summary>
        /// Starts at a fixed 2000; in Unity the render queue follows the shader's queue until it is
        /// set.
        /// </summary>
        public int renderQueue { get; set; } = 2000;

        public Texture mainTexture { get; set; }

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        /// <summary>
        /// Unity asks the shader which properties it declares; here only names already set, or
        /// _MainTex once a texture is assigned, count.
        /// </summary>
        public bool HasProperty(string name) => colors.ContainsKey(name) || floats.ContainsKey(name) || (name == "_MainTex" && mainTexture != null);

        public void SetColor(string name, Color value) => colors[name] = value;

        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : default;

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
    }
}
