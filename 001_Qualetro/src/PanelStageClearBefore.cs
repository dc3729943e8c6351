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
        tween.SetDelay(tweenClearDelay);

        tween.Append(transform.DOLocalMoveY(tweenClearUpPosY, tweenClearUpDuration).SetEase(tweenClearUpEase));
        tween.Append(transform.DOLocalMoveY(0f, tweenClearDownDuration).SetEase(tweenClearDownEase));

        tween.OnComplete(OnEndTween);
        tween.Play();
    }

    private void OnEndTween()
    {
        CloseSelf();

        SendCurrency();

        GameManager.Instance.SaveStage();

        navigationController.GetPanel<PanelGame>().replayMax = GameManager.Instance.goal;
        GameManager.Instance.GamePause();
        navigationController.OpenPanel<PanelStageClear>().Init(goal, unit);   
    }

    private void SendCurrency()
    {
        ProductInfo reward = ProductDataController.GetStageReward(goal);
        new ChestProduct { type = reward.type, amount = reward.amount }.ClaimFreeChestReward(null);
    }
}
