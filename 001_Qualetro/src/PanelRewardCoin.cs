using Candlelight.UI;
using UnityEngine;
using UnityEngine.Purchasing;
using Debug = UnityEngine.Debug;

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

        lblAmount.text = $"{(ulong) product.Data}";
        lblPrice.text = $"{product.Price} {product.Currency}";
    }

    #region MonoBehaviour

    protected override void OnStart()
    {
        // sample
        #if UNITY_EDITOR
        EditorCoin.Multiply = 0;
        EditorCoin.SampleProduct = default;
        #endif
    }

    #endregion Candlelight Functions
}
