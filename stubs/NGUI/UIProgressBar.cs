// Stand-in for NGUI's UIProgressBar (UI package not available outside Unity): keeps a value from 0 to 1 (in steps when set) and
// runs onChange when it changes, and maps a screen point along its widget to a value; no foreground is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public delegate void OnDragFinished();

    public static UIProgressBar current;

    public OnDragFinished onDragFinished;

    [HideInInspector]
    [SerializeField]
    protected float mValue = 1f;

    [Range(0, 21)]
    public int numberOfSteps;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    public float value
    {
        get => numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue;
        set => Set(value, true);
    }

    public float scrollValue
    {
        get => value;
        set => this.value = value;
    }

    /// The value a screen coordinate maps to along the bar's widget, as the camera drawing its layer shows it: from its left to its
    /// right edge when it is wider than tall, else from its bottom to its top edge.
    public float ScreenToScrollValue(float screenPos)
    {
        UIWidget widget = GetComponent<UIWidget>();
        bool horizontal = widget.width >= widget.height;
        Vector3 half = horizontal ? new Vector3(widget.width * 0.5f, 0f, 0f) : new Vector3(0f, widget.height * 0.5f, 0f);
        Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
        Vector3 start = cam.WorldToScreenPoint(transform.localToWorldMatrix.MultiplyPoint3x4(-half));
        Vector3 end = cam.WorldToScreenPoint(transform.localToWorldMatrix.MultiplyPoint3x4(half));
        float from = horizontal ? start.x : start.y;
        float to = horizontal ? end.x : end.y;
        return from == to ? 0f : Mathf.Clamp01((screenPos - from) / (to - from));
    }

    public void Set(float val, bool notify = true)
    {
        val = Mathf.Clamp01(val);
        if (mValue == val)
        {
            return;
        }
        float before = value;
        mValue = val;
        if (notify && current == null && before != value)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }
}
