using System;
using Candlelight.UI;
using UniRx.Async;
using DG.Tweening;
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

        gameObject.SetActive(false);
    }

    public override void Init(ProductInfo product)
    {
        base.Init(product);

        Init((ChestProduct) product.Data);

        // sample
        #if UNITY_EDITOR
        EditorCoin.Multiply = 1000;
        EditorCoin.SampleProduct = default;
        #endif
    }

    public void Init(ChestProduct reward)
    {
        var multiply = product.MultiplyAmount;

        switch (reward.type)
        {
            case RewardType.Round:
            case RewardType.Coin:
				lblAmount.text = $"{reward.number * multiply}";
                switch (reward.type)
                {
                    case RewardType.Round:
                        sprReward.spriteName = "btnCoin2";
                        break;
					case RewardType.Coin:
						sprReward.spriteName = "btnCoin";
						break;
					default:
						break;
				}
                break;
			case RewardType.Item:
				switch (reward.tid)
				{
					case 1:
						sprReward.spriteName = "btnCoin";
						lblAmount.text = string.Format("{0:#,0}", reward.number * multiply);
						break;
					case 2:
						sprReward.spriteName = "btnGem";
						lblAmount.text = string.Format("{0:#,0}", reward.number * multiply);
						break;
					case 6:
						sprReward.spriteName = "btnCoin";
						lblAmount.text = string.Format("{0:#,0}", reward.number * multiply);
						break;
					case 7:
						sprReward.spriteName = "ticket";
						lblAmount.text = string.Format("{0:#,0}", reward.number * multiply);
						break;
					default:
						Debug.LogError("Not Defined Money Tid");
						break;
				}
				break;
			default:
                lblAmount.text = $"{reward.number * multiply}";
                sprReward.spriteName = null;
                break;
		}
    }

    protected override void OnStart()
    {
        lblPrice.text = $"{product.Price} {product.Currency}";

        lblAmount.text = "";
        isReady = false;
        gameObject.SetActive(false);

        // sample
#if UNITY_EDITOR
        EditorCoin.Multiply = 1000;
        EditorCoin.SampleProduct = default;
#endif
    }

    #endregion Candlelight Functions
}
