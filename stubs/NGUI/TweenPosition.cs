// Stand-in for NGUI's TweenPosition (UI package not available outside Unity): tweens the local (or world) position.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;

    public Vector3 to;

    [HideInInspector]
    public bool worldSpace;

    public Transform cachedTransform => transform;

    public Vector3 value
    {
        get => worldSpace ? cachedTransform.position : cachedTransform.localPosition;
        set
        {
            if (worldSpace)
            {
                cachedTransform.position = value;
            }
            else
            {
                cachedTransform.localPosition = value;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }
}
