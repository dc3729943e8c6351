/*
 * Plays a short clear animation and then hands off to the clear screen. OnStart builds a DOTween
 * sequence that waits tweenClearDelay, moves the panel up to tweenClearUpPosY and back down to 0,
 * each move with its own curve. When the sequence ends, OnEndTween closes the panel, claims the
 * stage reward, saves the stage, pauses the game and opens PanelStageClear with the goal and ball
 * stored by Init. It then adds user-level progress and may open a level-up panel on top.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;

public sealed class PanelStageClearBefore : PanelBase
{
    [SerializeField, Space(16f)]
    private float tweenClearDelay = 2f;
    [SerializeField, Space(16f)]
    private float tweenClearUpDuration = 0.5f;
    [SerializeField]
    private float tweenClearUpPosY = 500f;
    [SerializeField]
    private AnimationCurve tweenClearUpEase = null;
    [SerializeField, Space(16f)]
    private float tweenClearDownDuration = 1f;
    [SerializeField]
    private AnimationCurve tweenClearDownEase = null;
    
    private int goal = 0;
    private Ball unit = null;

    private Sequence tween = null;

    public override void GoBack() { }

    public void Init(int goal, Ball unit)
    {        
        this.goal = goal;
        this.unit = unit;
    }

    protected override void OnStart()
    {
        tween = DOTween.Sequence();
        // With the default values the sequence ends about 3.5 s after it starts: 2 s of delay, 0.5
        // s up and 1 s down.
        tween.SetDelay(tweenClearDelay);

        // Both moves target absolute local Y values, so the panel always ends at local Y 0.
        tween.Append(transform.DOLocalMoveY(tweenClearUpPosY, tweenClearUpDuration).SetEase(tweenClearUpEase));
        tween.Append(transform.DOLocalMoveY(0f, tweenClearDownDuration).SetEase(tweenClearDownEase));

        tween.OnComplete(OnEndTween);
        tween.Play();
    }

    private void OnEndTween()
    {
        CloseSelf();

        // The stage reward is claimed here, before the clear screen opens.
        SendCurrency();

        GameManager.Instance.SaveStage();

        // replayMax comes from GameManager's goal, not from the goal stored by Init.
        navigationController.GetPanel<PanelGame>().replayMax = GameManager.Instance.goal;
        GameManager.Instance.GamePause();
        navigationController.OpenPanel<PanelStageClear>().Init(goal, unit);   
        OpenLevelUp(PlayerData.AddUserLevelProgress());
    }

    // Reaching the next user level opens its panel over the clear: a drawn level-up reward on odd levels, coins on even ones.
    // The clear asks for a review first, from levelup when it reaches a level, else from ingame.
    private void OpenLevelUp(int level)
    {
        PanelReview.Ask(navigationController, level == 0 ? AnalyticHelper.ReviewLocations.ingame : AnalyticHelper.ReviewLocations.levelup);
        if (level == 0)
        {
            return;
        }
        AchieveHelper.Report(DefineAchieveKeys.CAT_LEVEL);
        if (level % 2 == 1)
        {
            navigationController.OpenPanel<PanelLevelUpOdd>().Init(level, ChestProduct.Draw(Constants.LEVELUP_REWARDS, Constants.LEVELUP_REWARD_WEIGHTS, Constants.LEVELUP_REWARD_WEIGHT_SUM));
        }
        else
        {
            // Even levels give the amount of the first coin entry in LEVELUP_REWARDS, and First
            // throws if there is no coin entry.
            navigationController.OpenPanel<PanelLevelUpEven>().Init(level, Constants.LEVELUP_REWARDS.First(r => r.type == ProductItemType.coin).amount);
        }
    }

    private void SendCurrency()
    {
        ProductInfo reward = ProductDataController.GetStageReward(goal);
        new ChestProduct { type = reward.type, amount = reward.amount }.ClaimFreeChestReward(null);
    }
}
