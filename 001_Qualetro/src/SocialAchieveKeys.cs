/*
 * Holds score thresholds for three achievement groups, each paired with a list of achievement
 * keys, plus the leaderboard key name. Each threshold list is index-aligned with its key list, and
 * each list holds 22 entries, with thresholds sorted from highest to lowest.
 */
using System.Collections.Generic;

public static class SocialAchieveKeys
{
	/// <summary>
	/// Index i of a scores list pairs with index i of the matching keys list, so editing one list
	/// without the other shifts which key each threshold unlocks.
	/// </summary>
	public static readonly List<int> ACHIEVE_UNLOCK_SCORES = new List<int> {  89,   85,   81,   77,   73,   69,   65,   62,   59,   56,   53,   50,   47,   44,   41,   38,   35,   32,   29,   26,   23,   21};
	public static readonly List<string> ACHIEVE_UNLOCK_KEYS   = new List<string>{"key_01","key_02","key_03","key_04","key_05","key_06","key_07", "key_08","key_09","key_10","key_11","key_12","key_13","key_14","key_15", "key_16","key_17","key_18","key_19","key_20","key_21","key_22"};

	public static readonly List<int> ACHIEVE_FIND_SCORES = new List<int> { 125,  115,  110,  105,  100,   95,   90,   86,   82,   78,   74,   70,   66,   62,   58,   54,   50,   46,   42,   38,   34,   30};
	public static readonly List<string> ACHIEVE_FIND_KEYS = new List<string>{"key_31","key_32","key_33","key_34","key_35","key_36","key_37", "key_38","key_39","key_40","key_41","key_42","key_43","key_44","key_45", "key_46","key_47","key_48","key_49","key_50","key_51","key_52"};

	/// <summary>
	/// SocialHelper.ReportBestScore walks this list by index and unlocks ACHIEVE_SCORE_KEYS[i] for
	/// each threshold the score reaches, so a score of 800 unlocks the 14 entries from 775 down to
	/// 100.
	/// </summary>
	public static readonly List<int> ACHIEVE_SCORE_SCORES = new List<int> { 2500, 2000, 1750, 1500, 1250, 1000,  925,   850,   775,   700,   650,   600,   550,   500,   450,   400,   350,   300,   250,   200,   150,   100};
	public static readonly List<string> ACHIEVE_SCORE_KEYS = new List<string>{"key_61","key_62","key_63","key_64","key_65","key_66","key_67", "key_68","key_69","key_70","key_71","key_72","key_73","key_74","key_75", "key_76","key_77","key_78","key_79","key_80","key_81","key_82"};

	public static readonly string LEADER_SCORE = "leader";
}
