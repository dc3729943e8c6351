/// <summary>
/// The unit enhancement panel of the game the scene code was written for; this game has none.
/// </summary>
public sealed class VPanelUnitEnhancement : PanelBase
{
}
