// Stand-in for NGUI's UIWidgetContainer (UI package not available outside Unity): the base of interactive controls.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
