/*
 * Process-wide static flags for load, init, pause and ad state, plus a list of pending purchase
 * strings.
 */
using System.Collections.Generic;

public static class G
{
	public static bool isFirstLoaded;

	public static bool isInited;

	public static bool usePausePanel;

	public static bool isPaused;

	public static bool isOpenedAds;

	private static List<string> logs;

	public static List<string> pendingPurchases;
}
