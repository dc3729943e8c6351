using Firebase.Analytics;
using UniRx;
using UnityEngine;

public sealed class PanelCompleteBuy : PanelBase
{
    [SerializeField]
    private UIButton btnClose;

    [SerializeField]
    private GameObject widNoAds;

    public override void GoBack()
    {
    }

    public void Init()
    {
    }

    protected override void OnStart()
    {
    }

    private void OnClick_Close()
    {
    }

    private void OnClick_Screen()
    {
    }
}
