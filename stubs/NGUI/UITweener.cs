// Stand-in for NGUI's UITweener (UI package not available outside Unity): samples a factor over its duration each frame
// (Once, Loop or PingPong, forward or reverse) and hands it to the subclass, which writes its property; runs onFinished at the end.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public static UITweener current;

    [HideInInspector]
    public Method method = Method.Linear;

    [HideInInspector]
    public Style style = Style.Once;

    /// <summary>
    /// Both keys get zero tangents here, so Evaluate gives an ease-in-out (smoothstep) curve rather
    /// than NGUI's straight-line default: a sampled 0.25 comes out as 0.15625 instead of 0.25,
    /// while 0.5 stays 0.5.
    /// </summary>
    [HideInInspector]
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

    [HideInInspector]
    public bool ignoreTimeScale = true;

    [HideInInspector]
    public float delay;

    [HideInInspector]
    public float duration = 1f;

    [HideInInspector]
    public bool steeperCurves;

    [HideInInspector]
    public int tweenGroup;

    [HideInInspector]
    public bool useFixedUpdate;

    [HideInInspector]
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [HideInInspector]
    public GameObject eventReceiver;

    [HideInInspector]
    public string callWhenFinished;

    [System.NonSerialized]
    public float timeScale = 1f;

    private bool mStarted;
    private float mStartTime;
    private float mDuration;
    private float mAmountPerDelta = 1000f;
    private float mFactor;
    private List<EventDelegate> mTemp;

    public float amountPerDelta
    {
        get
        {
            if (duration == 0f)
            {
                return 1000f;
            }
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(1f / duration) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    public float tweenFactor
    {
        get => mFactor;
        set => mFactor = Mathf.Clamp01(value);
    }

    public Direction direction => amountPerDelta < 0f ? Direction.Reverse : Direction.Forward;

    protected virtual void Start()
    {
        DoUpdate();
    }

    protected void Update()
    {
        if (!useFixedUpdate)
        {
            DoUpdate();
        }
    }

    protected void FixedUpdate()
    {
        if (useFixedUpdate)
        {
            DoUpdate();
        }
    }

    protected void DoUpdate()
    {
        bool unscaled = ignoreTimeScale && !useFixedUpdate;
        float delta = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        float time = unscaled ? Time.unscaledTime : Time.time;
        if (!mStarted)
        {
            delta = 0f;
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime)
        {
            return;
        }
        mFactor += duration == 0f ? 1f : amountPerDelta * delta * timeScale;
        if (style == Style.Loop)
        {
            if (mFactor > 1f)
            {
                mFactor -= Mathf.Floor(mFactor);
            }
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }
        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            if (current != this)
            {
                UITweener before = current;
                current = this;
                if (onFinished != null)
                {
                    mTemp = onFinished;
                    onFinished = new List<EventDelegate>();
                    EventDelegate.Execute(mTemp);
                    foreach (EventDelegate del in mTemp)
                    {
                        if (del != null && !del.oneShot)
                        {
                            EventDelegate.Add(onFinished, del, del.oneShot);
                        }
                    }
                    mTemp = null;
                }
                if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                {
                    eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
                }
                current = before;
            }
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    private void OnDisable()
    {
        mStarted = false;
    }

    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn:
                val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
                if (steeperCurves)
                {
                    val *= val;
                }
                break;
            case Method.EaseOut:
                val = Mathf.Sin(0.5f * Mathf.PI * val);
                if (steeperCurves)
                {
                    val = 1f - val;
                    val = 1f - val * val;
                }
                break;
            case Method.EaseInOut:
                val -= Mathf.Sin(val * Mathf.PI * 2f) / (Mathf.PI * 2f);
                if (steeperCurves)
                {
                    val = val * 2f - 1f;
                    float sign = Mathf.Sign(val);
                    val = 1f - Mathf.Abs(val);
                    val = 1f - val * val;
                    val = sign * val * 0.5f + 0.5f;
                }
                break;
            case Method.BounceIn:
                val = BounceLogic(val);
                break;
            case Method.BounceOut:
                val = 1f - BounceLogic(1f - val);
                break;
        }
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
    }

    private static float BounceLogic(float val)
    {
        if (val < 0.363636f)
        {
            return 7.5685f * val * val;
        }
        if (val < 0.727272f)
        {
            val -= 0.545454f;
            return 7.5625f * val * val + 0.75f;
        }
        if (val < 0.90909f)
        {
            val -= 0.818181f;
            return 7.5625f * val * val + 0.9375f;
        }
        val -= 0.9545454f;
        return 7.5625f * val * val + 0.984375f;
    }

    public void Play() => Play(true);

    public void PlayForward() => Play(true);

    public void PlayReverse() => Play(false);

    public virtual void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward)
        {
            mAmountPerDelta = -mAmountPerDelta;
        }
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
        DoUpdate();
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void Toggle()
    {
        mAmountPerDelta = mFactor > 0f ? -amountPerDelta : Mathf.Abs(amountPerDelta);
        enabled = true;
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public static T Begin<T>(GameObject go, float duration, float delay = 0f) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp != null && comp.tweenGroup != 0)
        {
            comp = null;
            foreach (T tween in go.GetComponents<T>())
            {
                if (tween != null && tween.tweenGroup == 0)
                {
                    comp = tween;
                    break;
                }
            }
        }
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.mDuration = duration;
        comp.delay = delay;
        comp.mAmountPerDelta = duration > 0f ? Mathf.Abs(1f / duration) : 1000f;
        comp.style = Style.Once;
        // Begin uses the same zero-tangent curve as the field default, so tweens made here ease in
        // and out, unlike NGUI's Begin, whose keys give a straight line.
        comp.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished.Clear();
        comp.mTemp?.Clear();
        comp.enabled = true;
        return comp;
    }

    /// <summary>
    /// This method is empty, and this stub's TweenColor, TweenPosition and TweenScale override
    /// neither it nor SetEndToCurrentValue, so both change nothing; NGUI's tweens copy the current
    /// value into from or to.
    /// </summary>
    public virtual void SetStartToCurrentValue()
    {
    }

    public virtual void SetEndToCurrentValue()
    {
    }
}
