using DG.Tweening;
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

    private ChestProduct reward = null;

    public override void GoBack()
    {
        OnClick_Close();
    }
        
    protected override void OnAwake()
    {
        taskPool.DelayedCall(0.1f, () =>
        {
            EventDelegate.Set(btnClose.onClick, OnClick_Close);
        });
    }

    public void Init(int goal)
    {
        this.goal = goal;

        var config = ProductDataController.GetStageReward(goal);

        if (config.price <= 0)
        {
            lblFreeRewardAmount.gameObject.SetActive(true);
            lblFreeRewardAmount.text = config.Amount;
            btnAd.Init(config, OnCompleteBuy);
        }
        else
        {
            btnAd.Init(config, OnCompleteBuy);
        }
    }
    protected override void OnStart()
    {
        var obj = Instantiate(unit.Ball3DObject, widPivot);

        obj.ballGrid.gameObject.SetActive(true);
        obj.ball3DEffects.gameObject.SetActive(false);

        SoundManager.Instance.Play(RSC.SND_FX_GOALCLEAR);

        if (IndycarBackground.inShowingSeries == true)
        {
            if (PlayerDataController.SkySeriesCount >= 2)
                RewardManager.Instance.ShowRewardDialog_SkyQuest();

            IndycarBackground.inShowingSeries = false;
            GlobalEvent<int>.Invoke(GlobalEventType.UPDATE_SERIES_PANEL, -1);
        }
    }

    protected override void OnBeforeClosing()
    {
        reward = null;
    }

    private void OnClick_Close()
    {
        SoundManager.Instance.Play(RSC.SND_FX_BUTTON);

        OpenAdInterstitial();
    }

    private void OnCompleteBuy(bool success)
    {
        if (success == true)
        {
            DOVirtual.DelayedCall(0.1f, () =>
            {
                OpenAdInterstitial();
            });
        }
    }

    private void OpenAdInterstitial()
    {
        var unit = StageManager.Instance.currentUnit;
        unit.gameManager.SetGameState(StageManager.GameState.END);

        StageManager.Instance.Unit.SetGoalAchieved(1);

        if (AdInterstitialManager.Instance.IsRemoveAds == true || usedAds == true)
        {
            OnCompleteAdInterstitial(true);
        }
        else
        {
            AdInterstitialManager.Instance.Show(OnCompleteAdInterstitial, OnClosedAdInterstitial);
        }
    }

    private void OnCompleteAdInterstitial(bool success)
    {
        btnClose.isEnabled = false;

        StageManager.Instance.Unit.goalAchieved += 1;

        navigationController.GetPanel<PanelGame>().replayMax = StageManager.Instance.Unit.goalAchieved;
        CloseSelf();

        navigationController.OpenPanel<PanelStageStart>().Init(goal, unit.Ball3DObject.camEulerAngle);
    }

    private void OnClosedAdInterstitial()
    {
    }
}
