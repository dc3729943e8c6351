// Stand-in for UnityEngine.SpriteRenderer (engine not available outside Unity): a Renderer that starts with the default sprite material; nothing is drawn.
namespace UnityEngine
{
    public sealed class SpriteRenderer : Renderer
    {
        private static Material defaultMaterial;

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
