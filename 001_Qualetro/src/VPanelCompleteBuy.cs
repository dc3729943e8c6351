/*
 * Purchase-complete panel that keeps the product from Init and closes on its button or on back.
 * Init must run before the panel closes, because OnBeforeClosing reads product. Subclasses prepare
 * a coin burst with ResetCoinButst and then play it. On closing, an enabled burst plays again and
 * is detached from the panel, and a unit purchase refreshes an existing shop panel.
 */
using System;
using Qualetro;
using UnityEngine;

public class VPanelCompleteBuy : PanelBase
{
    [Space]
    [SerializeField]
    private UIButton btnClose;

    [Space]
    [SerializeField]
    private WidgetCoinBurst widCoinBurst;

    protected ProductInfo product;
    protected bool coinBurstEnabled;

    public override void GoBack()
    {
        OnClick_Close();
    }

    public virtual void Init(ProductInfo product)
    {
        this.product = product;
    }

    protected override void OnStart()
    {
        EventDelegate.Set(btnClose.onClick, OnClick_Close);
    }

    protected override void OnBeforeClosing()
    {
        if (coinBurstEnabled)
        {
            PlayCoinButst();

            widCoinBurst.transform.SetParent(null);
        }

        if (product.type == ProductItemType.unit)
        {
            if (navigationController.ExistsPanel(typeof(PanelShop)))
            {
                (navigationController.GetPanel(typeof(PanelShop)) as PanelShop).Refresh();
            }
        }
    }

    protected void SetCoinTotal(int amount)
    {
        widCoinBurst.SetCoinTotal(amount);
    }

    protected void ResetCoinButst(int before, int amount)
    {
        // The burst turns on only when both amounts are positive. For example, a product amount of
        // 50 with an amount of 0 leaves it off, while 50 with 50 turns it on.
        coinBurstEnabled = Math.Min(product.amount, amount) > 0;

        widCoinBurst.Init(before, amount);
    }

    // The coins are already granted: the burst counts the balance up from before them.
    protected void ResetCoinButst(int amount)
    {
        int total = ((IDataProvider<int>)DataContext.Instance.GetData(BindingDataType.COIN)).Value;
        // For example, a balance of 120 after a grant of 20 coins starts the burst at 100.
        ResetCoinButst(total - amount, amount);
    }

    protected void PlayCoinButst(Action onFinished = null)
    {
        if (coinBurstEnabled == false)
        {
            onFinished?.Invoke();
            return;
        }

        widCoinBurst.transform.SetAsLastSibling();
        widCoinBurst.Play(() =>
        {
            onFinished?.Invoke();
        });

        AudioToolkitUtil.PlaySFX("ui_currency_earned");
    }

    protected virtual void OnClick_Close()
    {
        CloseSelf();
    }
}
