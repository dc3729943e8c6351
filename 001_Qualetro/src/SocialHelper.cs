/*
 * Puts social-service calls behind a login panel. Each open method shows PanelSocialLogin, logs
 * in, then shows the leaderboard or achievements on success. The panel closes after that view's
 * callback returns, or at once if login fails. ReportBestScore posts the score to the best-score
 * leaderboard and marks the score achievements it reaches as complete.
 */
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
                SocialControl.Instance.ShowLeaderboard((shown) =>
                {
                    // The panel is looked up again inside the callback, and it closes whatever the
                    // shown flag says.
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
                SocialControl.Instance.ShowAchievements((shown) =>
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

    public static void ReportBestScore(int score)
    {
        SocialControl.Instance.SetScore(GPGSIds.leaderboard_best_score, score);
        // Every threshold at or below the score is reported at 100 percent on every call,
        // including achievements unlocked earlier.
        for (int i = 0; i < SocialAchieveKeys.ACHIEVE_SCORE_SCORES.Count; i++)
        {
            if (score >= SocialAchieveKeys.ACHIEVE_SCORE_SCORES[i])
            {
                SocialControl.Instance.SetAchievement(SocialAchieveKeys.ACHIEVE_SCORE_KEYS[i], 100f);
            }
        }
    }
}
