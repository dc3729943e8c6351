// Stand-in for NGUI's UIRect (UI package not available outside Unity): the base of widgets and panels, with alpha and the init order.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    protected bool mStarted;

    public Transform cachedTransform => transform;

    public abstract float alpha { get; set; }

    public abstract void SetRect(float x, float y, float width, float height);

    public virtual void ParentHasChanged()
    {
    }

    protected virtual void Awake()
    {
        mStarted = false;
    }

    protected void OnEnable()
    {
        if (mStarted)
        {
            OnInit();
        }
    }

    protected void Start()
    {
        mStarted = true;
        OnInit();
    }

    protected virtual void OnInit()
    {
    }
}
