// Stand-in for NGUI's TweenScale (UI package not available outside Unity): tweens the local scale.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;

    public Vector3 to = Vector3.one;

    public Transform cachedTransform => transform;

    public Vector3 value
    {
        get => cachedTransform.localScale;
        set => cachedTransform.localScale = value;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }
}
