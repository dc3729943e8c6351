/*
 * Holds the game's fixed tables: ad and analytics option maps, unit ids and prices, weighted
 * reward tables for chests and level-ups, per-level clear rewards, a seven-day attendance schedule
 * and per-level unit definitions. The static constructor builds them in an order where derived
 * values come after the fields they read. Every reward entry is made through the private Reward
 * helper.
 */
using System.Collections.Generic;
using System.Linq;
using BigInteger = System.Numerics.BigInteger;
using UnityEngine;

public static class Constants
{
	public static readonly Dictionary<string, string> ANALYTIC_OPTIONS;

	public static readonly Dictionary<string, string> AD_OPTIONS;

	public static readonly Quaternion ROT45;

	public static readonly Quaternion ROT45_NEG;

	public static readonly Vector3[] DIRECTIONS;

	public static readonly Quaternion[] ROTATIONS;

	public static readonly float PPU;

	public static readonly float UPP;

	public static readonly int VIEW_SIZE;

	public static readonly int LAYER_UI;

	public static readonly int LAYER_SNAKE;

	public static readonly int LAYER_FOOD;

	public static readonly int LAYER_OBSTACLE;

	public static readonly int LAYER_OBSTACLE_MOVING;

	public static readonly int LAYER_GIZMO;

	public const string TAG_TRIGGER = "trigger";

	public const string TAG_OBSTACLE = "obstacle";

	public const string TAG_FOOD = "food";

	public const string TAG_SHIELD = "shield";

	public static readonly List<int> UNIT_PRICES;

	public static readonly List<int> THEME_PRICES;

	public static readonly List<int> UNIT_IDS;

	public static readonly List<int> THEME_IDS;

	public static readonly List<int> UNIT_IDS_WITH_DEFAULT;

	public static readonly List<int> THEME_IDS_WITH_DEFAULT;

	public static readonly ChestProduct[] CHESTS;

	public static readonly int CHEST_WEIGHT_SUM;

	public static readonly int[] CHEST_WEIGHTS;

	public static readonly ChestProduct[] MORE_CHESTS;

	public static readonly int MORE_CHEST_WEIGHT_SUM;

	public static readonly int[] MORE_CHEST_WEIGHTS;

	public static readonly ChestProduct[] LEVELUP_REWARDS;

	public static readonly int LEVELUP_REWARD_WEIGHT_SUM;

	public static readonly int[] LEVELUP_REWARD_WEIGHTS;

	public static readonly ChestProduct[] MORE_LEVELUP_REWARDS;

	public static readonly int MORE_LEVELUP_REWARD_WEIGHT_SUM;

	public static readonly int[] MORE_LEVELUP_REWARD_WEIGHTS;

	public static readonly int CLEAR_REWARD_LEVEL_MAX;

	public static readonly Dictionary<int, ChestProduct> CLEAR_REWARDS;

	public static readonly int ATTEND_DAYS;

	public static readonly Dictionary<int, ChestProduct[]> ATTEND_REWARDS;

	public static readonly Dictionary<int, BigInteger> POW_2;

	public static readonly int UNIT_LEVEL_MAX;

	public static readonly Dictionary<int, Unit> UNITS;

	/// <summary>
	/// Assignment order matters here: the id subset, the weight sums, the clear rewards, the power
	/// table and the units each read fields set earlier in this constructor. Moving a read ahead of
	/// its source would see null or zero.
	/// </summary>
	static Constants()
	{
		ANALYTIC_OPTIONS = new Dictionary<string, string> { { "service", "Google" } };
		AD_OPTIONS = new Dictionary<string, string> { { "gdpr", "1" }, { "id", "interstitial" }, { "rewardunitid", "rewardvideo" }, { "bannerunitid", "banner" }, { "interstitialcooltime", "60" } };
		UNIT_IDS_WITH_DEFAULT = new List<int> { 0, 1, 2, 3 };
		// Skip(1) drops the leading default id 0, leaving {1, 2, 3}.
		UNIT_IDS = UNIT_IDS_WITH_DEFAULT.Skip(1).ToList();
		// Three prices, the same count as UNIT_IDS.
		UNIT_PRICES = new List<int> { 500, 500, 500 };

		// Six rewards, and CHEST_WEIGHTS below also has six entries.
		CHESTS = new ChestProduct[] { Reward(ProductItemType.coin, 50), Reward(ProductItemType.coin, 100), Reward(ProductItemType.bomb, 1), Reward(ProductItemType.levelUp, 1), Reward(ProductItemType.magnet, 1), Reward(ProductItemType.shake, 1) };
		CHEST_WEIGHTS = new int[] { 30, 10, 15, 15, 15, 15 };
		// 30 + 10 + 4 × 15 = 100; the total is computed rather than written out, so it stays in
		// step when a weight changes.
		CHEST_WEIGHT_SUM = CHEST_WEIGHTS.Sum();
		// Same six reward types as CHESTS with every amount doubled, for example 50 coins becomes
		// 100.
		MORE_CHESTS = new ChestProduct[] { Reward(ProductItemType.coin, 100), Reward(ProductItemType.coin, 200), Reward(ProductItemType.bomb, 2), Reward(ProductItemType.levelUp, 2), Reward(ProductItemType.magnet, 2), Reward(ProductItemType.shake, 2) };
		MORE_CHEST_WEIGHTS = new int[] { 30, 10, 15, 15, 15, 15 };
		MORE_CHEST_WEIGHT_SUM = MORE_CHEST_WEIGHTS.Sum();
		LEVELUP_REWARDS = new ChestProduct[] { Reward(ProductItemType.coin, 100), Reward(ProductItemType.bomb, 1), Reward(ProductItemType.levelUp, 1), Reward(ProductItemType.magnet, 1), Reward(ProductItemType.shake, 1) };
		LEVELUP_REWARD_WEIGHTS = new int[] { 40, 15, 15, 15, 15 };
		// Five weights for five rewards, summing to 40 + 4 × 15 = 100.
		LEVELUP_REWARD_WEIGHT_SUM = LEVELUP_REWARD_WEIGHTS.Sum();
		// Doubled amounts of LEVELUP_REWARDS, such as 100 coins becoming 200.
		MORE_LEVELUP_REWARDS = new ChestProduct[] { Reward(ProductItemType.coin, 200), Reward(ProductItemType.bomb, 2), Reward(ProductItemType.levelUp, 2), Reward(ProductItemType.magnet, 2), Reward(ProductItemType.shake, 2) };
		MORE_LEVELUP_REWARD_WEIGHTS = new int[] { 40, 15, 15, 15, 15 };
		MORE_LEVELUP_REWARD_WEIGHT_SUM = MORE_LEVELUP_REWARD_WEIGHTS.Sum();

		CLEAR_REWARD_LEVEL_MAX = 12;
		// Range(0, 13) yields keys 0 through 12, paying 10 coins per level, so level 5 gives 50
		// coins and level 0 gives 0 coins.
		CLEAR_REWARDS = Enumerable.Range(0, CLEAR_REWARD_LEVEL_MAX + 1).ToDictionary(level => level, level => Reward(ProductItemType.coin, 10 * level));

		ATTEND_DAYS = 7;
		// Keys run from 1 to ATTEND_DAYS (7), not from 0, and only day 7 holds two rewards.
		ATTEND_REWARDS = new Dictionary<int, ChestProduct[]>
		{
			{ 1, new ChestProduct[] { Reward(ProductItemType.coin, 50) } },
			{ 2, new ChestProduct[] { Reward(ProductItemType.bomb, 1) } },
			{ 3, new ChestProduct[] { Reward(ProductItemType.coin, 100) } },
			{ 4, new ChestProduct[] { Reward(ProductItemType.magnet, 1) } },
			{ 5, new ChestProduct[] { Reward(ProductItemType.coin, 150) } },
			{ 6, new ChestProduct[] { Reward(ProductItemType.levelUp, 1) } },
			{ 7, new ChestProduct[] { Reward(ProductItemType.coin, 300), Reward(ProductItemType.shake, 1) } }
		};

		UNIT_LEVEL_MAX = 16;
		// BigInteger powers for keys 0 through 16, for example 16 → 65536. This table must exist
		// before UNITS is built, because the unit labels read it.
		POW_2 = Enumerable.Range(0, UNIT_LEVEL_MAX + 1).ToDictionary(level => level, level => BigInteger.Pow(2, level));
		// Each level from 0 to 16 gets a unit with a label of 2^level (level 10 → "1024") and
		// prefab and material paths suffixed with the level. Its color's first HSB argument is
		// level / 17, about 0.588 at level 10, and it stays below 1 even at level 16.
		UNITS = Enumerable.Range(0, UNIT_LEVEL_MAX + 1).ToDictionary(level => level, level => new Unit
		{
			level = level,
			label = POW_2[level].ToString(),
			prefabId = "Ball" + level,
			color = new HSBColor((float)level / (UNIT_LEVEL_MAX + 1), 0.7f, 1f).ToColor(),
			blockMaterial = "Materials/Block" + level,
			numberMaterial = "Materials/Number" + level
		});
	}

	/// <summary>
	/// Builds one reward entry of the given type and amount.
	/// </summary>
	private static ChestProduct Reward(ProductItemType type, int amount)
	{
		return new ChestProduct { type = type, amount = amount };
	}
}
