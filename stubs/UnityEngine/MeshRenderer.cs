// Stand-in for UnityEngine.MeshRenderer (engine not available outside Unity): a Renderer of a mesh; nothing is drawn.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
