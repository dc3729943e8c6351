/// <summary>
/// Overrides GoBack with no action, so going back cannot leave this panel.
/// </summary>
public sealed class PanelSocialLogin : PanelBase
{
	#region Candlelight Functions

	public override void GoBack()
	{
		return;
	}

	#endregion Candlelight Functions
}
