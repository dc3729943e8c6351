// Stand-in for NGUI's UIWidget (UI package not available outside Unity): colour, alpha, depth, size and the panel it belongs to; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    [HideInInspector]
    [SerializeField]
    protected Color mColor = Color.white;

    [HideInInspector]
    [SerializeField]
    protected int mWidth = 100;

    [HideInInspector]
    [SerializeField]
    protected int mHeight = 100;

    [HideInInspector]
    [SerializeField]
    protected int mDepth;

    [System.NonSerialized]
    public UIPanel panel;

    [System.NonSerialized]
    public UIDrawCall drawCall;

    public Color color
    {
        get => mColor;
        set => mColor = value;
    }

    public override float alpha
    {
        get => mColor.a;
        set => mColor.a = value;
    }

    public int depth
    {
        get => mDepth;
        set => mDepth = value;
    }

    public int width
    {
        get => mWidth;
        set => mWidth = Mathf.Max(value, 2);
    }

    public int height
    {
        get => mHeight;
        set => mHeight = Mathf.Max(value, 2);
    }

    /// <summary>
    /// Unlike NGUI, which places the widget by its pivot and rounds its position, this stub always
    /// centres the widget on the given rectangle and keeps a fractional position as it is.
    /// </summary>
    public override void SetRect(float x, float y, float width, float height)
    {
        this.width = Mathf.RoundToInt(width);
        this.height = Mathf.RoundToInt(height);
        cachedTransform.localPosition = new Vector3(x + width * 0.5f, y + height * 0.5f, cachedTransform.localPosition.z);
    }

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnInit()
    {
        base.OnInit();
        if (panel == null)
        {
            panel = NGUITools.FindInParents<UIPanel>(gameObject);
        }
    }

    public virtual void MakePixelPerfect()
    {
        cachedTransform.localScale = Vector3.one;
    }
}
