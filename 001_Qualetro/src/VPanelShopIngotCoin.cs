/// <summary>
/// The ingot and coin shop of the game the scene code was written for; this game has no such shop.
/// </summary>
public sealed class VPanelShopIngotCoin : PanelBase
{
	public void Refresh()
	{
	}
}
