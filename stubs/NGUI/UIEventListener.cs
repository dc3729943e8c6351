// Stand-in for NGUI's UIEventListener (UI package not available outside Unity): turns the messages UICamera sends to its object
// into delegate calls, while the object's collider is on.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public delegate void BoolDelegate(GameObject go, bool state);

    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    /// <summary>
    /// Only click, press and drag reach a delegate here; NGUI's UIEventListener also has hover,
    /// select, scroll, drop and key delegates.
    /// </summary>
    public object parameter;

    public VoidDelegate onClick;

    public BoolDelegate onPress;

    public VectorDelegate onDrag;

    private bool isColliderEnabled
    {
        get
        {
            Collider c = GetComponent<Collider>();
            if (c != null)
            {
                return c.enabled;
            }
            Collider2D b = GetComponent<Collider2D>();
            return b != null && b.enabled;
        }
    }

    private void OnClick()
    {
        if (isColliderEnabled && onClick != null)
        {
            onClick(gameObject);
        }
    }

    private void OnPress(bool isPressed)
    {
        if (isColliderEnabled && onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (isColliderEnabled && onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}
