/// <summary>
/// Process-wide static state for the current run: continue count, ad and interstitial flags, mode,
/// stage id and unit style.
/// </summary>
public static class Game
{
	public static int continueCount;

	public static bool continuedByAd;

	public static bool passInterstitial;

	public static bool waitSceneLoaging;

	public static bool isStarted;

	public static bool willDie;

	public static GameMode mode;

	public static int stageId;

	public static UnitStyle unitStyle;
}
