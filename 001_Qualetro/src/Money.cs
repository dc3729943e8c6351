[System.Serializable]
public struct Money {
	public MoneyType type;
	public int amount;

	public static readonly Money NOT_AVAILABLE = new Money () {type = MoneyType.NOT_AVAILABLE, amount = 0};
	public static readonly Money DEFAULT_PRICE_AD = new Money () { type = MoneyType.AD,   amount = 1 };
	public static readonly Money DEFAULT_PRICE_CASH = new Money () { type = MoneyType.CASH, amount = 300 };
	public static readonly Money DEFAULT_PRICE_COIN =new Money () { type = MoneyType.COIN, amount = 10 };
}
