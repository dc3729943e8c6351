using DG.Tweening;
using Firebase.Analytics;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public sealed class PanelConfirmRestart : PanelBase
{
    [SerializeField]
    private UIButton btnClose;

    [SerializeField]
    private UIButton btnYes;

    private bool canRestart;

    protected override void OnAwake()
    {
    }

    protected override void OnStart()
    {
    }

    protected override void OnBeforeClosing()
    {
    }

    private void OnClick_Close()
    {
    }

    private void OnClick_Yes()
    {
    }
}
