/// <summary>
/// Holds one constant, the identifier string for the best-score leaderboard.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_best_score = "LEADERBOARD_ID_PLACEHOLDER";
}
