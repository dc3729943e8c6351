using UnityEngine;

/// <summary>
/// The shop entries built from the game's tables: a stage's clear reward is the CLEAR_REWARDS entry of its goal, given free and once more for a rewarded ad.
/// </summary>
public static class ProductDataController
{
	public static ProductInfo GetStageReward(int goal)
	{
		ChestProduct reward = Constants.CLEAR_REWARDS[Mathf.Min(goal, Constants.CLEAR_REWARD_LEVEL_MAX)];
		return new ProductInfo { type = reward.type, amount = reward.amount, price = new Money { type = MoneyType.ad } };
	}
}
