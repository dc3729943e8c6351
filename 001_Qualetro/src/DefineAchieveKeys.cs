/*
 * Defines lower-case achievement category keys and two upper-case action keys, ACT_GATCHA_COIN and
 * ACT_GATCHA_FREE, as plain string constants.
 */
using UnityEngine;

public static class DefineAchieveKeys
{
	public const string CAT_VISIT_DAILY = "visit_daily";

	public const string CAT_GATCHA = "gatcha";

	public const string CAT_MERGE = "merge";

	public const string CAT_WATCH = "watch";

	public const string CAT_LEVEL = "level";

	public const string ACT_GATCHA_COIN = "GATCHA_COIN";

	public const string ACT_GATCHA_FREE = "GATCHA_FREE";
}
