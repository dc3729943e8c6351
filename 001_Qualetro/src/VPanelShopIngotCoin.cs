/// <summary>
/// An ingot and coin shop panel, which SceneGame.GoBack closes when it is open; this game opens no such shop.
/// </summary>
public sealed class VPanelShopIngotCoin : PanelBase
{
	public void Refresh()
	{
	}
}
