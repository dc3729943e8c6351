/*
 * Holds string keys for settings, prices, coins, scores, user level and items, each equal to its
 * constant's name. ChestProduct passes COIN, or an item key from PlayerData, to
 * DataContext.Instance.GetData and reads the result as an integer provider.
 */
using UnityEngine;

public static class BindingDataType
{
	public const string SETTING_USE_SFX = "SETTING_USE_SFX";

	public const string SETTING_USE_BGM = "SETTING_USE_BGM";

	public const string SETTING_USE_VIBRATE = "SETTING_USE_VIBRATE";

	public const string NO_ADS = "NO_ADS";

	public const string PRICE_REVIVE = "PRICE_REVIVE";

	public const string PRICE_STAGE_SKIP_1 = "PRICE_STAGE_SKIP_1";

	public const string PRICE_STAGE_SKIP_2 = "PRICE_STAGE_SKIP_2";

	/// <summary>
	/// ChestProduct adds its amount to the value stored under this key when its type is coin.
	/// </summary>
	public const string COIN = "COIN";

	/// <summary>
	/// Renaming a value changes which stored entry is read, because lookups go by the string.
	/// </summary>
	public const string COIN_BEFORE = "COIN_BEFORE";

	public const string COIN_EARNED = "COIN_EARNED";

	public const string SCORE_BEST = "SCORE_BEST";

	public const string SCORE_NOW = "SCORE_NOW";

	public const string USER_LEVEL_CURR = "USER_LEVEL_CURR";

	public const string USER_LEVEL_NEXT = "USER_LEVEL_NEXT";

	public const string USER_LEVEL_PROGRESS = "USER_LEVEL_PROGRESS";

	public const string USER_LEVEL_PROGRESS_C = "USER_LEVEL_PROGRESS_C";

	public const string USER_LEVEL_PROGRESS_T = "USER_LEVEL_PROGRESS_T";

	public const string PRICE_UNIT_UNLOCK = "PRICE_UNIT_UNLOCK";

	public const string ITEM_BOMB = "ITEM_BOMB";

	public const string ITEM_LEVEL_UP = "ITEM_LEVEL_UP";

	public const string ITEM_MAGNET = "ITEM_MAGNET";

	public const string ITEM_SHAKE = "ITEM_SHAKE";

	public const string SHOP_AD_REWARD_AMOUNT = "SHOP_AD_REWARD_AMOUNT";

	public const string SCORE_BEST_INGAME = "SCORE_BEST_INGAME";
}
