// Stand-in for UnityEngine.AnimatorControllerParameter (engine not available outside Unity): a named parameter of an animator controller.
namespace UnityEngine
{
    public class AnimatorControllerParameter
    {
        public string name { get; set; }
    }
}
