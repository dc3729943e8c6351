/// <summary>
/// Extends ProductInfo with a store product ID and a localized price string.
/// </summary>
[System.Serializable]
public class StoreProductInfo : ProductInfo
{
	public string storeProductId;
	public string localizedPrice;
}
