public sealed class SceneGame : SceneBase
{
    public override void GoBack()
    {
        if (navigationController.IsOpenedAtNow(typeof(PanelShop)))
        {
            navigationController.ShowPanel(typeof(PanelShop));
        }
        else if (navigationController.IsOpenedAtNow(typeof(VPanelShopIngotCoin)))
        {
            navigationController.ShowPanel(typeof(VPanelShopIngotCoin));
        }
        else if (navigationController.IsOpenedAtNow(typeof(VPanelShopPass)))
        {
            navigationController.ShowPanel(typeof(VPanelShopPass));
        }
        else if (navigationController.IsOpenedAtNow(typeof(VPanelUnitEnhancement)))
        {
            navigationController.ShowPanel(typeof(VPanelUnitEnhancement));
        }
        else if (navigationController.IsOpenedAtNow(typeof(VPanelRelicUnlock)))
        {
            navigationController.ShowPanel(typeof(VPanelRelicUnlock));
        }
    }

    protected override void OnAwake()
    {
        navigationController.OpenPanel<PanelGame>();
        GameManager.Instance.BootstrapGame(false, true);
    }

    protected override void ProcApplicationPause()
    {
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
