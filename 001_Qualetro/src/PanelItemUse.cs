/// <summary>
/// The panel shown while an item is in use (id item_use); GameModel holds it.
/// </summary>
public sealed class PanelItemUse : PanelBase
{
}
