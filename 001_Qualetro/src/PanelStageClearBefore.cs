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

        tween.Append(SplashController.Instance.DOLocalMoveY(SplashController.Up.y, tweenClearUpDuration).SetEase(tweenClearUpEase));
        tween.Append(SplashController.Instance.DOLocalMoveY(SplashController.Down.y, tweenClearDownDuration).SetEase(tweenClearDownEase));

        tween.OnComplete(OnEndTween);
        tween.Play();
    }

    private void OnEndTween()
    {
        CloseSelf();

        SendCurrency();

        StageManager.Instance.RequestSaveUnit();

        navigationController.GetPanel<PanelGame>().replayMax = StageManager.Instance.Unit.goalAchieved;
        StageManager.Instance.Unit.gameManager.SetGameState(StageManager.GameState.END);
        navigationController.OpenPanel<PanelStageClear>().Init(goal);   
    }
}
