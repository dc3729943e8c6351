using Qualetro;

public static class SocialHelper
{
    public static void OpenLeaderboard(UINavigationController navigationController)
	{
		navigationController.OpenPanel<PanelSocialLogin>();
        SocialControl.Instance.Login((success) =>
        {
            if (success)
            {
                SocialControl.Instance.ShowLeaderboard((success2) =>
                {
                    navigationController.GetPanel<PanelSocialLogin>().CloseSelf();
                });
            }
            else
            {
                navigationController.GetPanel<PanelSocialLogin>().CloseSelf();
            }
        });
    }

    public static void OpenAchievement(UINavigationController navigationController)
	{
		navigationController.OpenPanel<PanelSocialLogin>();
        SocialControl.Instance.Login((success) =>
        {
            if (success)
            {
                SocialControl.Instance.ShowAchievements((success2) =>
                {
                    navigationController.GetPanel<PanelSocialLogin>().CloseSelf();
                });
            }
            else
            {
                navigationController.GetPanel<PanelSocialLogin>().CloseSelf();
            }
        });
    }
}
