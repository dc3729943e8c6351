/*
 * Runs the game-over panel that GameOver opens while the game is paused. Continue is offered only
 * under the continue count limit and at or above the minimum score; it costs coins or a completed
 * reward ad. Both continue paths close the panel and then call ContinueGame. Retry reloads the
 * game scene, and exit unpauses the game and loads the splash scene.
 */
using Qualetro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game-over panel (id game_over): continue by coins (priceRevive) while continues are left (continueMaxCount,
/// continueMinScore), retry the stage, or exit to the title.
/// </summary>
public sealed class PanelGameOver : PanelBase
{
	[Space]
	[SerializeField]
	private GameObject widContinue;

	[SerializeField]
	private UILabel lblPrice;

	[Space]
	[SerializeField]
	private UIButton btnContinueCoin;

	[SerializeField]
	private UIButton btnContinueAd;

	[SerializeField]
	private UIButton btnRetry;

	[SerializeField]
	private UIButton btnExit;

	private static int price
	{
		get { return GameSettings.Instance.priceRevive; }
	}

	private static int coin
	{
		get { return (int)DataContext.Instance.GetData(BindingDataType.COIN).Value; }
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		int score = (int)DataContext.Instance.GetData(BindingDataType.SCORE_NOW).Value;
		// With continueMaxCount 1, the continue area is hidden once one continue has been used in
		// this stage.
		widContinue.SetActive(Game.continueCount < GameSettings.Instance.continueMaxCount && score >= GameSettings.Instance.continueMinScore);
		lblPrice.text = price.ToString();
		// Set only once, at Awake; the click handler checks the coins again before charging.
		btnContinueCoin.isEnabled = coin >= price;
		EventDelegate.Add(btnContinueCoin.onClick, OnClick_ContinueCoin);
		EventDelegate.Add(btnContinueAd.onClick, OnClick_ContinueAd);
		EventDelegate.Add(btnRetry.onClick, OnClick_Retry);
		EventDelegate.Add(btnExit.onClick, OnClick_Exit);
	}

	private void OnClick_ContinueCoin()
	{
		if (coin < price)
		{
			return;
		}
		DataContext.Instance.SetData(BindingDataType.COIN, coin - price);
		Continue(AnalyticHelper.ContinueTypes.coin);
	}

	private void OnClick_ContinueAd()
	{
		AnalyticHelper.ReportRewardAdClick(AnalyticHelper.RewardAdLocations.revive);
		// If the ad fails nothing happens and the panel stays open.
		AdControl.Instance.ShowRewardVideo(success =>
		{
			if (success)
			{
				AnalyticHelper.ReportRewardAdEnd(AnalyticHelper.RewardAdLocations.revive);
				Continue(AnalyticHelper.ContinueTypes.ad);
			}
		});
	}

	private void Continue(AnalyticHelper.ContinueTypes type)
	{
		AnalyticHelper.ReportGameContinue(Game.mode, Game.stageId, type);
		// The panel closes before the game resumes.
		CloseSelf();
		GameManager.Instance.ContinueGame();
	}

	private void OnClick_Retry()
	{
		GameManager.Instance.RetryGame();
	}

	private void OnClick_Exit()
	{
		// GameOver left the game paused, so the flag is cleared before the scene is left.
		G.isPaused = false;
		SceneManager.LoadScene(SceneType.SPLASH);
	}
}
