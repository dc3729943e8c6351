/// <summary>
/// The title screen. Its view holds the way into the game: a WidgetChangeScene to the Game scene.
/// </summary>
public sealed class PanelTitle : PanelBase
{
	public void RefreshAll()
	{
	}
}
