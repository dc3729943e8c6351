public sealed class SceneSplash : SceneBase
{
    protected override void OnAwake()
    {
        AchieveHelper.Init();
        Qualetro.RateControl.Instance.Init(GameSettings.Instance.buildNumber);
        Qualetro.AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
        Qualetro.LanguageSettings.Instance.SetLanguage(Qualetro.LanguageSettings.Instance.language);
        navigationController.GetPanel<PanelSplash>().Open();
    }

    protected override void ProcApplicationResume()
    {
        if (TimeManager.Instance.IsInitialized)
        {
            TimeManager.Instance.Synchronize();
        }

        if (navigationController.IsOpenedAtNow(typeof(PanelTitle)))
        {
            navigationController.GetPanel<PanelTitle>().RefreshAll();
        }
    }
}
