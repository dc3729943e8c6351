using System;
using UniRx.Async;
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

        if (product.type == ProductType.New || product.type == ProductType.Limit || product.type == ProductType.Best)
        {
            if (navigationController.ExistsPanel(typeof(PanelShop)))
            {
                (navigationController.GetPanel(typeof(PanelShop)) as PanelShop).Refresh();
            }
        }
        else if (product.type == ProductType.Diamond2 || product.type == ProductType.Diamond || product.type == ProductType.Coin || product.type == ProductType.Coin2 || product.type == ProductType.Premium)
        {
            if (navigationController.ExistsPanel(typeof(VPanelShopIngotCoin)))
            {
                (navigationController.GetPanel(typeof(VPanelShopIngotCoin)) as VPanelShopIngotCoin).Refresh();
            }
        }

        if (product.productGroupId == "Pass")
        {
            if (navigationController.ExistsPanel(typeof(VPanelShopPass)))
            {
                (navigationController.GetPanel(typeof(VPanelShopPass)) as VPanelShopPass).UpdatePurshasedPass();
            }
        }
    }

    protected void SetCoinTotal(int amount)
    {
        widCoinBurst.SetText(amount);
    }

    protected void ResetCoinButst(int before, int amount)
    {
        coinBurstEnabled = (Math.Min(product.amount, amount) - before > 0);

        SetCoinTotal(before);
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

        SoundManager.Instance.PlayUI(Units.SndEnum.ui_currency_earned);
    }

    protected virtual void OnClick_Close()
    {
        Close();
    }
}
