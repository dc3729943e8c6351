using Candlelight.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public sealed class PanelShop : PanelBase
{
    [Space]
    [SerializeField]
    private UIButton btnClose;

    [Space]
    [SerializeField]
    private WidgetProductBuy btnCoin;

    [SerializeField]
    private WidgetProductBuy btnAd;

    [Space]
    [SerializeField]
    private UnitList scrollView;

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnStart()
    {
        btnCoin.Init(InAppType.Coin1, OnPurchasedGatcha);
        btnAd.Init(InAppType.FreeCoin1, OnCompleteAd, () =>
        {
            UIManager.Instance.PopupRewardedAd(OnCompleteAd);
        });
        EventDelegate.Add(btnClose.onClick, OnClick_Close);
    }

    protected override void OnBeforeClosing()
    {
        OnClick_Close();
    }

    private void OnPurchasedGatcha(bool success)
    {
        if(success)
        {
            Metrics.Track(MetricsCategory.Iap, "complete", Metrics.GetPurchasingSku((int) InAppType.Coin1));
            OnCompleteGatcha(success);
        }
        else
        {

            Main.Sjm.StartBgm(Define.BGM_TITLE);
        }
    }

    private void OnCompleteGatcha(bool success)
    {
        Main.Game.OnAcquireRandomUnit(success, true);
    }

    private void OnCompleteAd(bool success)
    {
        Main.Game.OnAcquireRandomUnit(success);
    }

    private void OnClick_Close()
    {
        Close();
    }
}
