/// <summary>
/// Game scene that opens the game panel and boots the game on awake. Each back press closes one
/// shop or upgrade panel. When the application pauses, it pauses the game and opens the pause
/// panel.
/// </summary>
public sealed class SceneGame : SceneBase
{
    public override void GoBack()
    {
        // The panels are checked in a fixed order, and only the first open one is closed. If none
        // of the five is open, back does nothing here.
        if (navigationController.IsOpenedAtNow(typeof(PanelShop)))
        {
            navigationController.GetPanel(typeof(PanelShop)).CloseSelf();
        }
        else if (navigationController.IsOpenedAtNow(typeof(VPanelShopIngotCoin)))
        {
            navigationController.GetPanel(typeof(VPanelShopIngotCoin)).CloseSelf();
        }
        else if (navigationController.IsOpenedAtNow(typeof(VPanelShopPass)))
        {
            navigationController.GetPanel(typeof(VPanelShopPass)).CloseSelf();
        }
        else if (navigationController.IsOpenedAtNow(typeof(VPanelUnitEnhancement)))
        {
            navigationController.GetPanel(typeof(VPanelUnitEnhancement)).CloseSelf();
        }
        else if (navigationController.IsOpenedAtNow(typeof(VPanelRelicUnlock)))
        {
            navigationController.GetPanel(typeof(VPanelRelicUnlock)).CloseSelf();
        }
    }

    protected override void OnAwake()
    {
        navigationController.OpenPanel<PanelGame>();
        GameManager.Instance.BootstrapGame(false, true);
    }

    protected override void ProcApplicationPause()
    {
        // The null check guards only the pause call, so the pause panel still opens when no
        // GameManager instance exists.
        if (GameManager.Instance != null)
        {
            GameManager.Instance.GamePause();
        }

        navigationController.GetPanel<PanelPause>().Open();
    }

    protected override void ProcApplicationResume()
    {
    }
}
