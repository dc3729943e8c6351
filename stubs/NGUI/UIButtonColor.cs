// Stand-in for NGUI's UIButtonColor (UI package not available outside Unity): tints the target widget by state (normal, hover,
// pressed, disabled) as touches arrive.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    public GameObject tweenTarget;

    public Color hover = new Color(0.88235295f, 0.78431374f, 0.5882353f, 1f);

    public Color pressed = new Color(0.7176471f, 0.6392157f, 0.48235294f, 1f);

    public Color disabledColor = Color.grey;

    public float duration = 0.2f;

    [System.NonSerialized]
    protected State mState;

    [System.NonSerialized]
    protected Color mDefaultColor;

    [System.NonSerialized]
    protected bool mInitDone;

    [System.NonSerialized]
    protected UIWidget mWidget;

    public State state
    {
        get => mState;
        set => SetState(value, false);
    }

    public virtual bool isEnabled
    {
        get => enabled;
        set => enabled = value;
    }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null)
        {
            tweenTarget = gameObject;
        }
        mWidget = tweenTarget.GetComponent<UIWidget>();
        if (mWidget != null)
        {
            mDefaultColor = mWidget.color;
        }
    }

    protected virtual void OnEnable()
    {
        if (mInitDone)
        {
            UpdateColor(true);
        }
    }

    protected virtual void OnDisable()
    {
        if (mInitDone && mState != State.Normal)
        {
            SetState(State.Normal, true);
        }
    }

    protected virtual void OnHover(bool isOver)
    {
        if (isEnabled)
        {
            SetState(isOver ? State.Hover : State.Normal, false);
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (isEnabled)
        {
            SetState(isPressed ? State.Pressed : State.Normal, false);
        }
    }

    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone)
        {
            mInitDone = true;
            OnInit();
        }
        if (mState != state)
        {
            mState = state;
            UpdateColor(instant);
        }
    }

    /// <summary>
    /// The colour is set at once whatever instant and duration say; NGUI's UIButtonColor tweens it
    /// over duration unless instant is true.
    /// </summary>
    public void UpdateColor(bool instant)
    {
        if (mWidget == null)
        {
            return;
        }
        switch (mState)
        {
            case State.Hover:
                mWidget.color = hover;
                break;
            case State.Pressed:
                mWidget.color = pressed;
                break;
            case State.Disabled:
                mWidget.color = disabledColor;
                break;
            default:
                mWidget.color = mDefaultColor;
                break;
        }
    }
}
