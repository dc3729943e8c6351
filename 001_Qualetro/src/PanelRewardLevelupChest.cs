using UnityEngine;
using Debug = UnityEngine.Debug;

public class PanelRewardLevelupChest : VPanelRewardChest
{
    public override void Init(ChestProduct reward)
	{
		base.Init(reward);
		lblAmount.text = $"{reward.amount}";
		sprReward.spriteName = "btnCoin2";
    }

    protected override ChestProduct PickReward()
    {
		// sample
        #if UNITY_EDITOR
        if (EditorCoin.SampleProduct != null)
        {
            if (EditorCoin.Multiply > 0)
                _product.MultiplyAmount = EditorCoin.Multiply;

            var p = new ChestProduct
			{
				type = EditorCoin.SampleProduct.UsefulField == FieldKind.Money ? RewardType.Coin : RewardType.MonetaryItem
			};
            switch (EditorCoin.SampleProduct.UsefulField)
            {
                case FieldKind.Money:
                    p.tid = EditorCoin.SampleProduct.UsefulCurrency.tId;
                    p.number = (int)EditorCoin.SampleProduct.UsefulCurrency.number;
                    break;
                case FieldKind.ChestItem:
                    p.tid = EditorCoin.SampleProduct.GetItem().tid;
                    p.number = (int)EditorCoin.SampleProduct.GetItem().num;
                    break;
                default:
                    Debug.LogError("not yet implemented");
                    break;
            }
            
            return p;
        }
        #endif

		return ChestProduct.Draw(Constants.LEVELUP_REWARDS, Constants.LEVELUP_REWARD_WEIGHTS, Constants.LEVELUP_REWARD_WEIGHT_SUM);
    }

    protected override ChestProduct PickMoreReward()
    {
		return ChestProduct.Draw(Constants.MORE_LEVELUP_REWARDS, Constants.MORE_LEVELUP_REWARD_WEIGHTS, Constants.MORE_LEVELUP_REWARD_WEIGHT_SUM);
    }
}
