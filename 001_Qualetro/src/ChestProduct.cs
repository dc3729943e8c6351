/// <summary>
/// Value type, so an entry read from an array or list is a copy. A changed amount must be written
/// back.
/// </summary>
public struct ChestProduct
{
	public ProductItemType type;

	public int amount;
}
