/*
 * Shows the intro for a stage. Init stores the goal, camera angle and ball, and OnStart wires the
 * close button, plays a start sound and puts a preview copy of the ball under widBallRender.
 * Closing, from the button or from going back, pops navigation to the game panel. When the panel
 * closes, it starts the stage for its goal and resumes the game that PanelStageClear paused.
 */
using DG.Tweening;
using Qualetro;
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

    public void Init(int goal, Vector3 camEulerAngle, Ball unit)
    {
        this.goal = goal;
        this.camEulerAngle = camEulerAngle;
        this.unit = unit;
    }

    protected override void OnStart()
    {
        EventDelegate.Set(btnClose.onClick, OnClick_Close);

        // Goal 1 starts silently, and goal 2 and above play the start sound.
        if (goal >= 2)
        {
            AudioToolkitUtil.PlaySFX("se_level_start");
        }

        var obj = Instantiate(unit, widBallRender);
        
        obj.BecomePreviewMode();
    }

    protected override void OnBeforeClosing()
    {
        navigationController.GetPanel<PanelGame>();
        GameManager.Instance.StartNextStage(goal);

        GameManager.Instance.GameResume();
    }

    private void OnClick_Close()
    {
        AudioToolkitUtil.PlaySFX("ui_button");

        navigationController.PopTo(PanelType.GAME);
    }
}
