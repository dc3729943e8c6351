using System;
using System.Linq;
using Qualetro;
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

    [SerializeField]
    private AttendItemCol[] itemCols;


    private int coinIncrAmount;

    private const string KEY_ATTEND_DAY = "ATTEND_DAY";

    private const string KEY_ATTEND_DATE = "ATTEND_DATE";

    public override void Init(ProductInfo product)
    {
        base.Init(product);

        Init(Constants.ATTEND_REWARDS[product.id], product.amount);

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
        widReward.SetActive(false);
        widRewards.SetActive(false);

        #region Draw Reward

        var reward = rewards.FirstOrDefault(r => r.type == ProductItemType.coin);
        if (reward.amount > 0)
        {
            widReward.SetActive(true);
            DrawReward(reward, multiply, lblAmount, sprReward);
        }
        else
        {
            var otherRewards = rewards.ToList();
            for (var i = 0; i < otherRewards.Count; i++)
            {
                widRewards.SetActive(true);
                DrawReward(otherRewards[i], multiply, lblAmounts[i], sprRewards[i]);
            }
        }
        
        #endregion Draw Reward

        #region Calculate PerSec Amount

        var coinReward = rewards.Where(r => r.type == ProductItemType.coin).ToArray();
        if (coinReward.Length > 0)
            coinIncrAmount = coinReward.Sum(r => r.amount) * multiply;

        #endregion Calculate PerSec Amount
    }

    #region MonoBehaviour

    protected override void OnStart()
    {
        base.OnStart();
        var last = PlayerData.Get(KEY_ATTEND_DAY, 0);
        var claimedToday = PlayerData.Get(KEY_ATTEND_DATE, 0L) == System.DateTime.Today.Ticks;
        if (product == null)
        {
            last = Claim(last, claimedToday);
            claimedToday = true;
        }
        InitDays(last, claimedToday);
        // sample
        #if UNITY_EDITOR
        EditorCoin.Multiply = 1000;
        EditorCoin.SampleProduct = default;
        #endif
    }

    #endregion MonoBehaviour

    #region Action

    // The first opening of a day claims the next day's rewards of the ATTEND_DAYS round; later ones that day show them again.
    private int Claim(int last, bool claimedToday)
    {
        var day = claimedToday ? last : last % Constants.ATTEND_DAYS + 1;
        Init(new ProductInfo { type = ProductItemType.reward, id = day, amount = 1, price = Money.NOT_AVAILABLE });
        if (claimedToday)
        {
            return day;
        }
        foreach (var reward in Constants.ATTEND_REWARDS[day])
        {
            reward.ClaimFreeChestReward(null);
        }
        PlayerData.Set(KEY_ATTEND_DAY, day);
        PlayerData.Set(KEY_ATTEND_DATE, System.DateTime.Today.Ticks);
        ResetCoinButst(coinIncrAmount);
        return day;
    }

    // Days up to the last claimed are claimed, the next one is open until it is claimed today, later ones are locked.
    private void InitDays(int last, bool claimedToday)
    {
        for (var i = 0; i < itemCols.Length; i++)
        {
            var state = i < last ? AttendItemCol.AttendState.Claimed : i == last && !claimedToday ? AttendItemCol.AttendState.Opened : AttendItemCol.AttendState.Locked;
            itemCols[i].Init(i + 1, Constants.ATTEND_REWARDS[i + 1], state);
        }
    }

    private void DrawReward(ChestProduct reward, int multiply, UILabel lbl, UISprite spr)
    {
        var amount = reward.amount * multiply;
        lbl.text = $"{amount}";
        spr.spriteName = reward.type == ProductItemType.coin ? "btnCoin2" : reward.type.ToString();
    }

    #endregion Action
}
