// Stand-in for NGUI's UIWrapContent (UI package not available outside Unity): lays its children out in a row or column,
// itemSize apart, and, as its panel's clip region moves, moves a child that falls more than half the row's length from the
// region's centre to the other end (as often as it takes), reporting it with onInitializeItem (its child index and its index along the row).
using System.Collections.Generic;
using Essential.CascadeWindow;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;

    public int minIndex;

    public int maxIndex;

    public OnInitializeItem onInitializeItem;

    protected bool mFirstTime = true;

    protected bool mHorizontal;

    protected UIPanel mPanel;

    protected CascadeWindow mCascadeWindow;

    protected List<Transform> mChildren = new List<Transform>();

    protected virtual void Start()
    {
        SortBasedOnScrollMovement();
        WrapContent();
        mFirstTime = false;
    }

    protected virtual void OnMove(UIPanel panel) => WrapContent();

    public void SortBasedOnScrollMovement()
    {
        UIScrollView scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        mHorizontal = scroll != null && scroll.movement == UIScrollView.Movement.Horizontal;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (mPanel != null)
        {
            mPanel.onClipMove = OnMove;
        }
        mChildren.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            child.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            mChildren.Add(child);
        }
    }

    public virtual void WrapContent()
    {
        float extents = itemSize * mChildren.Count * 0.5f;
        Vector3 center = Vector3.zero;
        if (mPanel != null)
        {
            Vector3 clipCenter = mPanel.cachedTransform.localToWorldMatrix.MultiplyPoint3x4(new Vector3(mPanel.clipRange.x, mPanel.clipRange.y, 0f));
            center = transform.worldToLocalMatrix.MultiplyPoint3x4(clipCenter);
        }
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform child = mChildren[i];
            bool moved = false;
            while (true)
            {
                Vector3 pos = child.localPosition;
                float distance = mHorizontal ? pos.x - center.x : pos.y - center.y;
                float shift = distance < -extents ? extents * 2f : distance > extents ? -extents * 2f : 0f;
                pos = mHorizontal ? new Vector3(pos.x + shift, pos.y, pos.z) : new Vector3(pos.x, pos.y + shift, pos.z);
                int realIndex = RealIndex(pos);
                if (shift == 0f || (minIndex != maxIndex && (realIndex < minIndex || realIndex > maxIndex)))
                {
                    break;
                }
                child.localPosition = pos;
                moved = true;
            }
            if (moved || mFirstTime)
            {
                UpdateItem(child, i);
            }
        }
    }

    protected virtual void UpdateItem(Transform item, int index)
    {
        onInitializeItem?.Invoke(item.gameObject, index, RealIndex(item.localPosition));
    }

    private int RealIndex(Vector3 pos) => Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);
}
