// Stand-in for NGUI's TweenAlpha (UI package not available outside Unity): tweens the alpha of the widget or panel it sits on.
using UnityEngine;

public class TweenAlpha : UITweener
{
    [Range(0f, 1f)]
    public float from = 1f;

    [Range(0f, 1f)]
    public float to = 1f;

    private UIRect mRect;

    public float value
    {
        get => Cache() != null ? mRect.alpha : 1f;
        set
        {
            if (Cache() != null)
            {
                mRect.alpha = value;
            }
        }
    }

    private UIRect Cache()
    {
        if (mRect == null)
        {
            mRect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>();
        }
        return mRect;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay = 0f)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration, delay);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    public override void SetStartToCurrentValue()
    {
        from = value;
    }

    public override void SetEndToCurrentValue()
    {
        to = value;
    }
}
