/*
 * Loading overlay for the store. OnStart schedules OnFailed after 30 s, which swaps the loading
 * widget for the failure widget. OnFailed is public, so a caller can show the failure sooner.
 * OnClose restores the loading state, and going back does nothing.
 */
using UnityEngine;

public sealed class PanelStoreLoading : PanelBase
{
    [SerializeField, Space(16f)]
    private GameObject widLoading = null;
    [SerializeField]
    private GameObject widFailed = null;
    [SerializeField, Space(16f)]
    private UIButton btnClose = null;

    public override void GoBack() { }

    protected override void OnAwake()
    {
        // Close taps are ignored for the first 0.2 s after awake.
        taskPool.DelayedCall(0.2f, () =>
        {
            EventDelegate.Set(btnClose.onClick, OnClick_Close);
        });
    }
    protected override void OnStart()
    {
        taskPool.DelayedCall(30f, () =>
        {
            OnFailed();
        });
    }

    protected override void OnClose()
    {
        widLoading.SetActive(true);
        widFailed.SetActive(false);
    }

    public void OnFailed()
    {
        widLoading.SetActive(false);
        widFailed.SetActive(true);
    }

    private void OnClick_Close()
    {
        CloseSelf();
    }
}
