using UnityEngine;
using Debug = UnityEngine.Debug;

public class PanelRewardChest : VPanelRewardChest
{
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
            
            rewards = new[]{ p };
        }
#endif

        return ChestProduct.Draw(Constants.CHESTS, Constants.CHEST_WEIGHTS, Constants.CHEST_WEIGHT_SUM);
    }
}
