/*
 * After each status refresh, shows the product's numeric price amount on the main and extra price
 * labels.
 */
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

	protected override void UpdateStatus()
	{
		base.UpdateStatus();
		SetLabels(this.lblPrice, this.lblPrices, this.product.price.amount.ToString());
	}
}
