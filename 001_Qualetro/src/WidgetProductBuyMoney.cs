using UnityEngine;

public class WidgetProductBuyMoney : WidgetProductBuy
{
	[Space]
	[SerializeField]
	private UILabel lblPrice;

	[SerializeField]
	private UILabel[] lblPrices;

	public WidgetProductBuyMoney()
	{
	}
}
