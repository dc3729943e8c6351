using UnityEngine;

namespace OrbitnProject.UI
{
    /// <summary>
    /// Keeps its object and everything under it hidden: TransformExtension.ToggleActive does not
    /// show them while this component is there. Hiding is never blocked.
    /// </summary>
    public class LockAnimation : MonoBehaviour
    {
    }
}
