// Stand-in for UnityEngine.KeyCode (engine not available outside Unity): the keys an input event can name.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}
