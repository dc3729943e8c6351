using DG.Tweening;
using UnityEngine;

public sealed class PanelStageStart : PanelBase
{
    [SerializeField, Space(16f)]
    private UIButton btnClose = null;
    [SerializeField, Space(16f)]
    private Transform widPivot = null;
    [SerializeField]
    private MeshRenderer goalFlag = null;
    [SerializeField]
    private MeshRenderer goalNum = null;
    [SerializeField, Space(16f)]
    private Transform widBallRender = null;

    private int goal = 0;
    private Ball unit = null;
    private Vector3 camEulerAngle;

    public override void GoBack()
    {
        OnClick_Close();
    }

    public void Init(int goal, Vector3 camEulerAngle)
    {
        this.goal = goal;
        this.camEulerAngle = camEulerAngle;
    }

    protected override void OnStart()
    {
        EventDelegate.Set(btnClose.onClick, OnClick_Close);

        var newStage = new GameObject("Replay_TempBackground", typeof(Background10));

        var bg = Instantiate(StageManager.Instance.currentUnit.gameManager._background, newStage.transform);
        bg.camera.backgroundColor = Color.clear;

        if (goal >= 2)
        {
            RSC.SND_FX_LEVELSTART.PlayFX();
        }

        var obj = Instantiate(unit.Ball3DObject, widBallRender);
        
        obj.ballGrid.gameObject.SetActive(true);
        obj.ball3DEffects.gameObject.SetActive(false);
    }

    protected override void OnBeforeClosing()
    {
        var newStage = new GameObject("Replay_TempBackground", typeof(Background10));

        var bg = StageManager.Instance.currentUnit.gameManager._background;
        bg.camera.backgroundColor = Color.clear;

        Destroy(newStage);
        Destroy(StageManager.Instance.Unit.Clone);

        navigationController.OpenPanel<PanelReady>();
        StageManager.Instance.CreateModeUnit();

        if (goal >= 2)
        {
            StageManager.Instance.Unit.validBalls.ForEach(p =>
            {
                p.gameObject.SetActive(false);
            });
        }

        StageManager.Instance.Unit.gameManager.SetGameState(StageManager.GameState.READY);
    }

    private void OnClick_Close()
    {
        SoundManager.Instance.Play(RSC.SND_FX_BUTTON);

        navigationController.PopTo(PanelType.GAME);
    }
}
