public sealed class SceneGame : SceneBase
{
    public override void GoBack()
    {
        if (ViewManager.Instance.IsOpenedAtNow(typeof(VPanelShopInGame)))
        {
            ViewManager.Instance.ShowPanel(typeof(VPanelShopInGame));
        }
        else if (ViewManager.Instance.IsOpenedAtNow(typeof(VPanelShopIngotCoin)))
        {
            ViewManager.Instance.ShowPanel(typeof(VPanelShopIngotCoin));
        }
        else if (ViewManager.Instance.IsOpenedAtNow(typeof(VPanelShopPass)))
        {
            ViewManager.Instance.ShowPanel(typeof(VPanelShopPass));
        }
        else if (ViewManager.Instance.IsOpenedAtNow(typeof(VPanelUnitEnhancement)))
        {
            ViewManager.Instance.ShowPanel(typeof(VPanelUnitEnhancement));
        }
        else if (ViewManager.Instance.IsOpenedAtNow(typeof(VPanelRelicUnlock)))
        {
            ViewManager.Instance.ShowPanel(typeof(VPanelRelicUnlock));
        }
    }

    protected override void OnAwake()
    {
        GameManager.Instance.BootstrapGame(false, true);
    }

    protected override void ProcApplicationPause()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.GamePause();
        }

        ViewManager.Instance.GetPanel<VPanelPause>().Open();
    }

    protected override void ProcApplicationResume()
    {
    }
}
