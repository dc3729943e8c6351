/*
 * After each status refresh, shows the localized store price on every price label; non-store
 * products give null text.
 */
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

	protected override void UpdateStatus()
	{
		base.UpdateStatus();
		SetLabels(this.lblPrice, this.lblPrices, (this.product as StoreProductInfo)?.localizedPrice);
	}
}
