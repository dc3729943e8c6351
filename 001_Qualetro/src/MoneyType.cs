using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Ways to pay for a product. none is zero, so a new field reads none.
/// </summary>
[Token(Token = "0x200008F")]
public enum MoneyType
{
	// Token: 0x04000665 RID: 1637
	[Token(Token = "0x4000665")]
	none,
	// Token: 0x04000666 RID: 1638
	[Token(Token = "0x4000666")]
	ad,
	// Token: 0x04000667 RID: 1639
	[Token(Token = "0x4000667")]
	cash,
	// Token: 0x04000668 RID: 1640
	[Token(Token = "0x4000668")]
	coin
}
