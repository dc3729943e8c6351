/*
 * Not-enough panel that stores the product given to Init and closes through Close, not CloseSelf,
 * when its close button is clicked.
 */
using UnityEngine;

public class VPanelNotEnough : PanelBase
{
    [Space]
    [SerializeField]
    private UIButton btnClose;

    protected ProductInfo product;

    public virtual void Init(ProductInfo product)
    {
        this.product = product;
    }

    protected override void OnStart()
    {
        EventDelegate.Set(btnClose.onClick, OnClick_Close);
    }

    private void OnClick_Close()
    {
        Close();
    }
}
