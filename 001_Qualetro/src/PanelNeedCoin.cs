/// <summary>
/// Not-enough panel for coins whose Init ignores the given product.
/// </summary>
public sealed class PanelNeedCoin : VPanelNotEnough
{
	public override void Init(ProductInfo product)
	{
	}
}
