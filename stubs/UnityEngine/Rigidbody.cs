// Stand-in for UnityEngine.Rigidbody (engine not available outside Unity): a physics body component, held by reference only; nothing is simulated.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
    }
}
