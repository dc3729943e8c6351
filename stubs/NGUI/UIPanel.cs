// Stand-in for NGUI's UIPanel (UI package not available outside Unity): depth, alpha and clip region of a group of widgets; a
// move of the clip offset is reported to onClipMove.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    public static List<UIPanel> list = new List<UIPanel>();

    public OnClippingMoved onClipMove;

    [HideInInspector]
    [SerializeField]
    private float mAlpha = 1f;

    [HideInInspector]
    [SerializeField]
    private int mDepth;

    [HideInInspector]
    [SerializeField]
    private UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;

    [HideInInspector]
    [SerializeField]
    private Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

    [HideInInspector]
    [SerializeField]
    private Vector2 mClipOffset = Vector2.zero;

    public override float alpha
    {
        get => mAlpha;
        set => mAlpha = Mathf.Clamp01(value);
    }

    public int depth
    {
        get => mDepth;
        set
        {
            mDepth = value;
            list.Sort((a, b) => a.mDepth.CompareTo(b.mDepth));
        }
    }

    public UIDrawCall.Clipping clipping
    {
        get => mClipping;
        set => mClipping = value;
    }

    public Vector4 baseClipRegion
    {
        get => mClipRange;
        set => mClipRange = value;
    }

    public Vector4 clipRange => new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);

    public Vector2 clipOffset
    {
        get => mClipOffset;
        set
        {
            if (mClipOffset != value)
            {
                mClipOffset = value;
                onClipMove?.Invoke(this);
            }
        }
    }

    public float width => mClipping != UIDrawCall.Clipping.None ? mClipRange.z : Screen.width;

    public float height => mClipping != UIDrawCall.Clipping.None ? mClipRange.w : Screen.height;

    public Bounds CalculateRelativeWidgetBounds(Transform content) => NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, content);

    /// <summary>
    /// Does nothing in this stub, since nothing is drawn; in NGUI it marks the panel's draw calls
    /// to be rebuilt.
    /// </summary>
    public void SetDirty()
    {
    }

    public override void SetRect(float x, float y, float width, float height)
    {
        mClipRange = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
    }

    private void OnEnable()
    {
        list.Add(this);
        list.Sort((a, b) => a.mDepth.CompareTo(b.mDepth));
        base.OnEnable();
    }

    private void OnDisable()
    {
        list.Remove(this);
    }
}
