/// <summary>
/// A pass shop panel, which SceneGame.GoBack closes when it is open; this game opens no such shop.
/// </summary>
public sealed class VPanelShopPass : PanelBase
{
	public void UpdatePurshasedPass()
	{
	}
}
