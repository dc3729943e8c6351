using UnityEngine;

public class WidgetProductBuyCash : WidgetProductBuy
{
	[Space]
	[SerializeField]
	private UILabel lblPrice;

	[SerializeField]
	private UILabel[] lblPrices;

	public WidgetProductBuyCash()
	{
	}
}
