using System;
using System.Linq;
using Candlelight.UI;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PanelRewardAttend : VPanelCompleteBuy
{
    [Space]
    [SerializeField]
    private GameObject widReward;

    [SerializeField]
    private UILabel lblAmount;

    [SerializeField]
    private UISprite sprReward;

    [Space]
    [SerializeField]
    private GameObject widRewards;

    [SerializeField]
    private UILabel[] lblAmounts;

    [SerializeField]
    private UISprite[] sprRewards;

    [Space]
    [SerializeField]
    private UIWidget widButtons;


    private int coinIncrAmount;

    public override void Init(ProductInfo product)
    {
        base.Init(product);

        Init((ChestProduct[]) product.Data, product.MultiplyAmount);

        // sample
#if UNITY_EDITOR
        if (EditorCoin.SampleProduct != null)
        {
            if (EditorCoin.Multiply > 0)
                product.MultiplyAmount = EditorCoin.Multiply;

            var p = new ChestProduct {type = EditorCoin.SampleProduct.UsefulField == FieldKind.Money ? RewardType.Coin : RewardType.MonetaryItem};
            switch (EditorCoin.SampleProduct.UsefulField)
            {
                case FieldKind.Money:
                    p.tid = EditorCoin.SampleProduct.UsefulCurrency.tId;
                    p.number = (int) EditorCoin.SampleProduct.UsefulCurrency.number;
                    break;
                case FieldKind.ChestItem:
                    p.tid = EditorCoin.SampleProduct.GetItem().tid;
                    p.number = (int) EditorCoin.SampleProduct.GetItem().num;
                    break;
                default:
                    Debug.LogError("not yet implemented");
                    break;
            }
            
            product.Data = new []{ p };
            Init((ChestProduct[]) product.Data, product.MultiplyAmount);
        }
#endif
    }

    public void Init(ChestProduct[] rewards, int multiply = 1)
    {
        widReward.Toggle(false);
        widRewards.Toggle(false);
        lblPrice.text = $"{product.Price} {product.Currency}";

        #region Draw Reward

        var reward = rewards.FirstOrDefault(r => r.type == RewardType.Coin);
        if (reward != null)
        {
            widReward.Toggle();
            DrawReward(reward, multiply, lblAmount, sprReward);
        }
        else
        {
            var otherRewards = rewards.OrderBy(r => r.priority).ToList();
            for (var i = 0; i < otherRewards.Count; i++)
            {
                widRewards.Toggle();
                DrawReward(otherRewards[i], multiply, lblAmounts[i], sprRewards[i]);
            }
        }
        
        #endregion Draw Reward

        #region Calculate PerSec Amount

        var coinReward = rewards.Where(r => r.type == RewardType.Coin).ToArray();
        if (coinReward.Length > 0)
            coinIncrAmount = (int) (coinReward.Sum(r => r.number) * Chest.GetCoinRewardMultiply() * multiply);

        #endregion Calculate PerSec Amount
    }

    #region MonoBehaviour

    protected override void OnStart()
    {
        // sample
        #if UNITY_EDITOR
        EditorCoin.Multiply = 1000;
        EditorCoin.SampleProduct = default;
        #endif
    }

    #endregion MonoBehaviour

    #region Action

    private void DrawReward(ChestProduct reward, int multiply, UILabel lbl, UISprite spr)
    {
        var amount = reward.number * multiply;
        switch (reward.type)
        {
            case RewardType.Coin:
                lbl.text = $"{amount}";
                spr.spriteName = "btnCoin2";
                break;
            case RewardType.Round:
                lbl.text = $"{amount}";
                spr.spriteName = "btnCoin2";
                break;
            case RewardType.Item:
                lbl.text = $"{amount}";
                switch (reward.tid)
                {
                    // coin
                    case 1:
                        spr.spriteName = "btnCoin";
                        break;
                    // gem1
                    case 2:
                        spr.spriteName = "btnGem";
                        break;
                    // gem2
                    case 6:
                        spr.spriteName = "btnCoin2";
                        break;
                    // ticket
                    case 7:
                        spr.spriteName = "ticket";
                        break;
                    default:
                        Debug.LogError("Not Defined Money Tid");
                        break;
                }
                break;
            case RewardType.UnitItems:
                spr.spriteName = "sBox";
                break;
            default:
                if (lbl != null)
                    lbl.text = $"{amount}";
                spr.spriteName = null;
                break;
        }
    }

    #endregion Action
}
