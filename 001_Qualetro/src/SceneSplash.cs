public sealed class SceneSplash : SceneBase
{
    protected override void OnAwake()
    {
        ViewManager.Instance.GetPanel<VPanelIntro>().Open();
    }

    protected override void ProcApplicationResume()
    {
        if (TimeManager.Instance.IsInitialized)
        {
            TimeManager.Instance.Synchronize();
        }

        if (ViewManager.Instance.IsOpenedAtNow(typeof(VPanelMain)))
        {
            ViewManager.Instance.GetPanel<VPanelMain>().RefreshAll();
        }
    }
}
