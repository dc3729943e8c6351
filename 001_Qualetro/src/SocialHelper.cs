using Qualetro;

public static class SocialHelper
{
    public static void OpenLeaderboard(UINavigationController navigationController)
	{
		LoadingGate.Open(navigationController);
        Social.Inst.LoginIos((success) =>
        {
            if (success)
            {
                Social.Inst.ShowLeaderboardIos(SocialAchieveKeys.LEADER_SCORE, (success2) =>
                {
                    LoadingGate.Close(navigationController);
                });
            }
            else
            {
                LoadingGate.Close(navigationController);
            }
        });
    }

    public static void OpenAchievement(UINavigationController navigationController)
	{
		LoadingGate.Open(navigationController);
        Social.Inst.LoginIos((success) =>
        {
            if (success)
            {
                Social.Inst.ShowAchievementIos((success2) =>
                {
                    LoadingGate.Close(navigationController);
                });
            }
            else
            {
                LoadingGate.Close(navigationController);
            }
        });
    }
}
