/*
 * Runs the unit shop. The coin button buys a random unowned unit for the bound unlock price. The
 * ad button also grants a random unit, or its bound coin amount once every unit is owned. Both
 * completion callbacks go through OnAcquireRandomUnit, which records ownership, reports the
 * achievement and opens the unit reward panel. Refresh tells the unit list that a unit was added.
 */
using System.Collections.Generic;
using Qualetro;
using UnityEngine;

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
        // The coin purchase is allowed only while at least one buyable unit remains.
        btnCoin.SetBuyPredicate(product => UnitStyles.Instance.GetBuyableIds().Count > 0);
        btnCoin.Init(new ProductInfo { type = ProductItemType.unit, amount = 1, price = new Money { type = MoneyType.coin, amount = GetInt(BindingDataType.PRICE_UNIT_UNLOCK) } }, null, null, OnPurchasedGatcha);
        btnAd.Init(new ProductInfo { type = ProductItemType.coin, amount = GetInt(BindingDataType.SHOP_AD_REWARD_AMOUNT), price = Money.DEFAULT_PRICE_AD }, PanelType.SHOP, null, OnCompleteAd);
        EventDelegate.Add(btnClose.onClick, OnClick_Close);
        if (scrollView != null)
        {
            scrollView.Init();
        }
    }

    protected override void OnBeforeClosing()
    {
        base.OnBeforeClosing();
    }

    /// <summary>
    /// A failed purchase is ignored; a successful one is tracked before the unit is granted.
    /// </summary>
    private void OnPurchasedGatcha(bool success)
    {
        if(success)
        {
            AnalyticControl.TrackBuyComplete(ProductItemType.unit.ToString(), 1, PanelType.SHOP);
            OnCompleteGatcha(success);
        }
    }

    private void OnCompleteGatcha(bool success)
    {
        OnAcquireRandomUnit(success, true);
    }

    private void OnCompleteAd(bool success)
    {
        OnAcquireRandomUnit(success);
    }

    // A random skin not yet owned; the ad gives its coins when none is left to win.
    private void OnAcquireRandomUnit(bool success, bool bought = false)
    {
        if (!success)
        {
            return;
        }
        List<int> ids = UnitStyles.Instance.GetBuyableIds();
        if (ids.Count == 0)
        {
            if (!bought)
            {
                // The coins are claimed first, and the coin panel is then initialised with the
                // same ad product so it shows that amount.
                new ChestProduct { type = ProductItemType.coin, amount = btnAd.product.amount }.ClaimFreeChestReward(null);
                (navigationController.OpenPanel(PanelType.REWARD_COIN) as VPanelCompleteBuy).Init(btnAd.product);
            }
            return;
        }
        // Random.Range with ints excludes the upper bound, so any index from 0 to Count-1 can be
        // picked.
        int unitId = ids[Random.Range(0, ids.Count)];
        PlayerData.SetUnitOwned(unitId);
        AchieveHelper.Report(DefineAchieveKeys.CAT_GATCHA, bought ? DefineAchieveKeys.ACT_GATCHA_COIN : DefineAchieveKeys.ACT_GATCHA_FREE);
        (navigationController.OpenPanel(PanelType.REWARD_UNIT) as VPanelCompleteBuy).Init(new ProductInfo { type = ProductItemType.unit, id = unitId, amount = 1 });
    }

    public void Refresh()
    {
        if (scrollView != null)
        {
            scrollView.OnAddedNewUnit();
        }
    }

    private static int GetInt(string key)
    {
        // The cast throws if the bound value under key is not an int provider.
        return ((IDataProvider<int>)DataContext.Instance.GetData(key)).Value;
    }

    private void OnClick_Close()
    {
        CloseSelf();
    }
}
