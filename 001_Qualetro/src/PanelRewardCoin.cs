using UnityEngine;

public class PanelRewardCoin : VPanelCompleteBuy
{
    [Space]
    [SerializeField]
    private UILabel lblAmount;

    [Space]
    [SerializeField]
    private UIWidget widButtons;

    public override void Init(ProductInfo product)
    {
        base.Init(product);

        lblAmount.text = $"{product.amount}";
        ResetCoinButst(product.amount);
    }

    #region MonoBehaviour

    protected override void OnStart()
    {
        base.OnStart();
        // sample
        #if UNITY_EDITOR
        EditorCoin.Multiply = 0;
        EditorCoin.SampleProduct = default;
        #endif
    }

    #endregion Candlelight Functions
}
