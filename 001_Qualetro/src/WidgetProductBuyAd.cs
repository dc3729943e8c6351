using UnityEngine;

public class WidgetProductBuyAd : WidgetProductBuy
{
	[Space]
	[SerializeField]
	private UILabel lblCount;

	[SerializeField]
	private UILabel[] lblCounts;

	public WidgetProductBuyAd()
	{
	}
}
