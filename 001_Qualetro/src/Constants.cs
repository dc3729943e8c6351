using System.Collections.Generic;
using System.Numerics;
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
}
