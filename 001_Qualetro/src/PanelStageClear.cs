/*
 * Shows the stage-clear reward screen for one goal. Init reads the stage reward config into the
 * labels and the ad button, and OnStart puts a preview copy of the stored ball under widPivot.
 * Both closing the panel and a successful ad-reward purchase go through OpenAdInterstitial, which
 * pauses the game and then either shows an interstitial or goes straight to completion. Completion
 * advances goal by one, sets the game panel's replayMax, closes this panel and opens
 * PanelStageStart for the next goal with the same ball.
 */
using DG.Tweening;
using Qualetro;
using UnityEngine;

public sealed class PanelStageClear : PanelBase
{
    [SerializeField, Space(16f)]
    private UIButton btnClose = null;
    [SerializeField]
    private WidgetProductBuy btnAd = null;
    [SerializeField, Space(16f)]
    private UILabel lblFreeRewardAmount = null;
    [SerializeField]
    private UILabel lblAdRewardAmount = null;
    [SerializeField, Space(16f)]
    private Transform widPivot = null;
    private int goal = 0;
    private Ball unit = null;

    private ChestProduct? reward = null;
    private bool usedAds = false;

    public override void GoBack()
    {
        OnClick_Close();
    }
        
    protected override void OnAwake()
    {
        // The close button does nothing until this delayed call runs, 0.1 s after awake.
        taskPool.DelayedCall(0.1f, () =>
        {
            EventDelegate.Set(btnClose.onClick, OnClick_Close);
        });
    }

    public void Init(int goal, Ball unit)
    {
        this.goal = goal;
        this.unit = unit;

        var config = ProductDataController.GetStageReward(goal);
        lblAdRewardAmount.text = config.amount.ToString();

        // A price amount of zero or less marks the reward as free, so the free label is shown
        // carrying the same amount as the ad label.
        if (config.price.amount <= 0)
        {
            lblFreeRewardAmount.gameObject.SetActive(true);
            lblFreeRewardAmount.text = config.amount.ToString();
            btnAd.Init(config, onComplete: OnCompleteBuy);
        }
        else
        {
            btnAd.Init(config, onComplete: OnCompleteBuy);
        }
    }
    protected override void OnStart()
    {
        var obj = Instantiate(unit, widPivot);

        obj.BecomePreviewMode();

        AudioToolkitUtil.PlaySFX("se_goal_clear");
    }

    protected override void OnBeforeClosing()
    {
        reward = null;
    }

    private void OnClick_Close()
    {
        AudioToolkitUtil.PlaySFX("ui_button");

        OpenAdInterstitial();
    }

    private void OnCompleteBuy(bool success)
    {
        if (success == true)
        {
            // Setting usedAds before the interstitial check means a player who just took the ad
            // reward gets no interstitial as well.
            usedAds = true;
            // The claim uses the ad button's product type and amount, not the config read in Init.
            new ChestProduct { type = btnAd.product.type, amount = btnAd.product.amount }.ClaimFreeChestReward(null);
            DOVirtual.DelayedCall(0.1f, () =>
            {
                OpenAdInterstitial();
            });
        }
    }

    private void OpenAdInterstitial()
    {
        GameManager.Instance.GamePause();

        // Three cases skip the interstitial and complete at once with true: no-ads is on, the ad
        // reward was taken, or AdControl reports it cannot show one.
        if (AdControl.isNoAds == true || usedAds == true || !AdControl.Instance.CanShowInterstitial())
        {
            OnCompleteAdInterstitial(true);
        }
        else
        {
            AnalyticHelper.ReportInterstitialAd(AnalyticHelper.InterstitialAdLocations.result);
            AdControl.Instance.ShowInterstitial(OnCompleteAdInterstitial);
        }
    }

    private void OnCompleteAdInterstitial(bool success)
    {
        btnClose.isEnabled = false;

        // For example, clearing goal 3 sets replayMax to 4 and opens PanelStageStart with goal 4.
        goal += 1;

        navigationController.GetPanel<PanelGame>().replayMax = goal;
        CloseSelf();

        // The camera angle comes from the first GameEnvironment found in the scene.
        navigationController.OpenPanel<PanelStageStart>().Init(goal, FindObjectOfType<GameEnvironment>().cameraAngle, unit);
    }

    private void OnClosedAdInterstitial()
    {
    }
}
