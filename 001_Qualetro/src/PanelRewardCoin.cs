using Qualetro;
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
        // The coins are already granted: the burst counts the balance up from before them.
        int total = ((IDataProvider<int>)DataContext.Instance.GetData(BindingDataType.COIN)).Value;
        ResetCoinButst(total - product.amount, product.amount);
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
