/*
 * After each status refresh, writes the product's amount to the count label and all extra count
 * labels.
 */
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

	protected override void UpdateStatus()
	{
		base.UpdateStatus();
		SetLabels(this.lblCount, this.lblCounts, this.product.amount.ToString());
	}
}
