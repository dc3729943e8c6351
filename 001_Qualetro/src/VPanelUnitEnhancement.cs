/// <summary>
/// A unit enhancement panel, which SceneGame.GoBack closes when it is open; this game opens none.
/// </summary>
public sealed class VPanelUnitEnhancement : PanelBase
{
}
