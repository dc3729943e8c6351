using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class PanelRewardChestMore : VPanelCompleteBuy
{
    [Space]
    [SerializeField]
    private UILabel lblAmount;

    [SerializeField]
    private UISprite sprReward;

    [Space]
    [SerializeField]
    private Qualetro.AnimationEndListener animChest;

    [Space]
    [SerializeField]
    private UIWidget widButtons;

    private bool isReady;

    public override void GoBack()
    {
        if (!isReady)
            return;

        base.GoBack();

    }

    #region MonoBehaviour

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    public override void Init(ProductInfo product)
    {
        base.Init(product);

        Init(new ChestProduct { type = product.type, amount = product.amount });

        // sample
        #if UNITY_EDITOR
        EditorCoin.Multiply = 1000;
        EditorCoin.SampleProduct = default;
        #endif
    }

    public void Init(ChestProduct reward)
    {
        isReady = true;
        lblAmount.text = $"{reward.amount}";
        sprReward.spriteName = reward.type == ProductItemType.coin ? "btnCoin" : reward.type.ToString();
    }

    protected override void OnStart()
    {
        base.OnStart();

        // sample
#if UNITY_EDITOR
        EditorCoin.Multiply = 1000;
        EditorCoin.SampleProduct = default;
#endif
    }

    #endregion Candlelight Functions
}
