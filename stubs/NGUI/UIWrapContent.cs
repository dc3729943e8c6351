// Stand-in for NGUI's UIWrapContent (UI package not available outside Unity): lays its children out in a row or column,
// itemSize apart; no recycling while scrolling.
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;

    protected bool mFirstTime = true;

    protected bool mHorizontal;

    protected virtual void Start()
    {
        UIScrollView scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        mHorizontal = scroll != null && scroll.movement == UIScrollView.Movement.Horizontal;
        WrapContent();
        mFirstTime = false;
    }

    public virtual void WrapContent()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            child.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        }
    }
}
