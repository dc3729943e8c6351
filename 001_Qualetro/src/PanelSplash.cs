using System.Collections;
using UnityEngine;
using DG.Tweening;

public sealed class PanelSplash : PanelBase
{
    [SerializeField]
    private Animation anim = null;
    [SerializeField]
    private float waitDuration = 1f;
    [SerializeField]
    private float waitDurationMin = 3f;
    private float elapsed = 0f;
    private Tween waitTween;

    protected override void OnStart()
    {
#if ! UNITY_EDITOR
        FlowAds_Start();
#else
        MoveToTitle();
#endif
    }

    private void MoveToTitle()
    {
        navigationController.OpenPanel<PanelTitle>();
    }

    private void StartWaitDuration()
    {
        anim.Play("Splash");
        StartCoroutine(DoWaitDuration());
    }

    private IEnumerator DoWaitDuration()
    {
        var ed = new WaitWhile(() => (elapsed += Time.deltaTime) <= waitDurationMin);
        yield return ed;

        MoveToTitle();
    }

    private void OnClick_Screen()
    {
        if (waitTween != null && waitTween.IsPlaying()) return;
        waitTween = DOVirtual.DelayedCall(waitDuration, null);

        elapsed = 0f;
        StartWaitDuration();
    }

    #region AdsFlow
    private void FlowAds_Start()
    {
        var manager = GoogleMobileAdsManager.Instance;
        manager.ShowConfirmConsent(FlowAds_OnConfirmConsent);
    }

    private void FlowAds_OnConfirmConsent(bool confirm)
    {
        FlowAds_RequestATT();
    }

    private void FlowAds_RequestATT()
    {
        Qualetro.AppTrackingTransparency.OnAuthorizationRequestDone = status => FlowAds_InitAds();
        Qualetro.AppTrackingTransparency.RequestTrackingAuthorization();
    }

    private void FlowAds_InitAds()
    {
        var manager = GoogleMobileAdsManager.Instance;
        manager.Init(FlowAds_Completed);
    }

    private void FlowAds_Completed(bool success)
    {
#if UNITY_IOS
        Qualetro.AppTrackingTransparency.OnAuthorizationRequestDone = status =>
        {
            SplashManager.Instance.Show(onCompleted: () =>
            {
                OnClick_Screen();
            });
        };
        Qualetro.AppTrackingTransparency.RequestTrackingAuthorization();
#else
        SplashManager.Instance.Show(onCompleted: () =>
        {
            OnClick_Screen();
        });
#endif
    }
    #endregion AdsFlow
}
