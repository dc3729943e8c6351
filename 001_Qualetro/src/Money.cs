/// <summary>
/// Pairs a MoneyType with an amount; the presets give a none-typed zero for unavailable items and
/// default prices of 1 ad, 300 cash or 10 coin.
/// </summary>
[System.Serializable]
public struct Money {
	public MoneyType type;
	public int amount;

	public static readonly Money NOT_AVAILABLE = new Money () {type = MoneyType.none, amount = 0};
	public static readonly Money DEFAULT_PRICE_AD = new Money () { type = MoneyType.ad,   amount = 1 };
	public static readonly Money DEFAULT_PRICE_CASH = new Money () { type = MoneyType.cash, amount = 300 };
	public static readonly Money DEFAULT_PRICE_COIN =new Money () { type = MoneyType.coin, amount = 10 };
}
