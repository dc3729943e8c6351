/// <summary>
/// The pass shop of the game the scene code was written for; this game has no such shop.
/// </summary>
public sealed class VPanelShopPass : PanelBase
{
	public void UpdatePurshasedPass()
	{
	}
}
