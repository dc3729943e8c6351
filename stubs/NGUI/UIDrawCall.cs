// Stand-in for NGUI's UIDrawCall (UI package not available outside Unity): the render queue a panel's widgets draw in; nothing is drawn.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None = 0,
        TextureMask = 1,
        SoftClip = 3,
        ConstrainButDontClip = 4,
    }

    public int renderQueue { get; set; }
}
