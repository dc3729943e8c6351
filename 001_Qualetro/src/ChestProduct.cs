using System;
using Qualetro;

/// <summary>
/// Value type, so an entry read from an array or list is a copy. A changed amount must be written
/// back.
/// </summary>
public struct ChestProduct
{
	public ProductItemType type;

	public int amount;

	// One entry of a table, drawn by its weight.
	public static ChestProduct Draw(ChestProduct[] table, int[] weights, int weightSum)
	{
		int pick = UnityEngine.Random.Range(0, weightSum);
		int i = 0;
		while (pick >= weights[i])
		{
			pick -= weights[i++];
		}
		return table[i];
	}

	// Grants the reward (coins or item stock in the binding store), then calls back.
	public void ClaimFreeChestReward(Action onClaimed)
	{
		string key = type == ProductItemType.coin ? BindingDataType.COIN : PlayerData.GetItemKey(type);
		IDataProvider<int> data = (IDataProvider<int>)DataContext.Instance.GetData(key);
		data.SetValue(data.Value + amount);
		onClaimed?.Invoke();
	}
}
