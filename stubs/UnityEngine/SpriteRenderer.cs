// Stand-in for UnityEngine.SpriteRenderer (engine not available outside Unity): a Renderer that starts with the default sprite material and shows the sprite it is given; nothing is drawn.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        private static Material defaultMaterial;

        public Sprite sprite { get; set; }

        public SpriteRenderer()
        {
            if (IsNull(defaultMaterial))
            {
                defaultMaterial = new Material(Shader.Find("Sprites/Default")) { name = "Sprites-Default" };
            }
            sharedMaterial = defaultMaterial;
        }
    }
}
