// Stand-in for NGUI's UIProgressBar (UI package not available outside Unity): keeps a value from 0 to 1 (in steps when set) and
// runs onChange when it changes; no foreground is drawn.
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
