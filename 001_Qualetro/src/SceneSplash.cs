/// <summary>
/// Splash scene that sets up the achievement, rating, analytics and language services before it
/// opens the splash panel. On resume it resyncs time once that is ready and refreshes an open title
/// panel.
/// </summary>
public sealed class SceneSplash : SceneBase
{
    protected override void OnAwake()
    {
        AchieveHelper.Init();
        Qualetro.RateControl.Instance.Init(GameSettings.Instance.buildNumber);
        Qualetro.AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
        // The value is discarded, so this line runs only for the effect of the Instance getter.
        _ = Qualetro.LanguageSettings.Instance;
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
