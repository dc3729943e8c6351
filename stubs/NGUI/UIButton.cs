// Stand-in for NGUI's UIButton (UI package not available outside Unity): runs its onClick delegates when UICamera delivers
// OnClick and it is enabled (its collider on).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    public override bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            Collider col = GetComponent<Collider>();
            if (col != null && col.enabled)
            {
                return true;
            }
            Collider2D c2d = GetComponent<Collider2D>();
            return c2d != null && c2d.enabled;
        }
        set
        {
            if (isEnabled == value)
            {
                return;
            }
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
                foreach (UIButton button in GetComponents<UIButton>())
                {
                    button.SetState(value ? State.Normal : State.Disabled, false);
                }
            }
            else
            {
                // A button that has only a Collider2D is switched through its enabled flag here;
                // NGUI's UIButton turns that Collider2D on or off instead.
                enabled = value;
            }
        }
    }

    protected override void OnEnable()
    {
        if (isEnabled)
        {
            base.OnEnable();
        }
        else
        {
            SetState(State.Disabled, true);
        }
    }

    protected virtual void OnClick()
    {
        if (current == null && isEnabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }

    public override void SetState(State state, bool immediate)
    {
        base.SetState(state, immediate);
    }
}
