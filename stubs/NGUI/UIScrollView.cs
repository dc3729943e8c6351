// Stand-in for NGUI's UIScrollView (UI package not available outside Unity): the panel it scrolls, its scroll bars and the bounds
// of its content; no dragging.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;

    public OnDragNotification onDragFinished;

    public OnDragNotification onMomentumMove;

    public OnDragNotification onStoppedMoving;

    public Movement movement = Movement.Horizontal;

    public UIProgressBar horizontalScrollBar;

    public UIProgressBar verticalScrollBar;

    [System.NonSerialized]
    private UIPanel mPanel;

    public UIPanel panel => mPanel != null ? mPanel : mPanel = GetComponent<UIPanel>();

    public virtual Bounds bounds => NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
}
