// Stand-in for NGUI's UIToggle (UI package not available outside Unity): an on/off value flipped by a click, running onChange;
// toggles of one group (non-zero) leave only one on.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    public static List<UIToggle> list = new List<UIToggle>();

    public static UIToggle current;

    public int group;

    public bool startsActive;

    public bool optionCanBeNone;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [System.NonSerialized]
    private bool mIsActive = true;

    [System.NonSerialized]
    private bool mStarted;

    public bool value
    {
        get => mStarted ? mIsActive : startsActive;
        set
        {
            if (!mStarted)
            {
                startsActive = value;
            }
            else if (group == 0 || value || optionCanBeNone)
            {
                Set(value);
            }
        }
    }

    private void OnEnable()
    {
        list.Add(this);
    }

    private void OnDisable()
    {
        list.Remove(this);
    }

    private void Start()
    {
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    private void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }

    /// <summary>
    /// In this stub the toggle only flips its flag, clears the others in its group and runs
    /// onChange, unlike NGUI's UIToggle, which also shows or hides its active sprite and plays its
    /// animation or tween.
    /// </summary>
    private void Set(bool state)
    {
        if (mIsActive == state)
        {
            return;
        }
        if (group != 0 && state)
        {
            foreach (UIToggle other in list.ToArray())
            {
                if (other != this && other.group == group)
                {
                    other.Set(false);
                }
            }
        }
        mIsActive = state;
        if (current == null)
        {
            UIToggle before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }
}
