using UnityEngine;

public sealed class PanelCompleteBuy : VPanelCompleteBuy
{
    [SerializeField]
    private GameObject widNoAds;

    // The paid product is already granted: coins count the balance up from before them, the no-ads product shows its mark.
    public override void Init(ProductInfo product)
    {
        base.Init(product);
        Init();
    }

    public void Init()
    {
        widNoAds.SetActive(product is global::StoreProductInfo store && store.storeProductId == ProductIds.PID_NO_ADS);
        if (product.type == ProductItemType.coin)
        {
            ResetCoinButst(product.amount);
        }
    }

    private void OnClick_Screen()
    {
        OnClick_Close();
    }
}
