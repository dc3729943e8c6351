// Stand-in for NGUI's TweenColor (UI package not available outside Unity): tweens the colour of the widget it sits on.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;

    public Color to = Color.white;

    private UIWidget mWidget;

    public Color value
    {
        get => Cache() != null ? mWidget.color : Color.black;
        set
        {
            if (Cache() != null)
            {
                mWidget.color = value;
            }
        }
    }

    private UIWidget Cache()
    {
        if (mWidget == null)
        {
            mWidget = GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>();
        }
        return mWidget;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Color.Lerp(from, to, factor);
    }
}
