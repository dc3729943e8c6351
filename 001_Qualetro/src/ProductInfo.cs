using System;
using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// One shop entry: its item kind, id, amount and Money price. The class is Serializable, so Unity
/// saves these public fields, and renaming a field drops its saved values.
/// </summary>
[Token(Token = "0x2000092")]
[Serializable]
public class ProductInfo
{
	// Token: 0x04000678 RID: 1656
	[Token(Token = "0x4000678")]
	[FieldOffset(Offset = "0x10")]
	public ProductItemType type;

	// Token: 0x04000679 RID: 1657
	[Token(Token = "0x4000679")]
	[FieldOffset(Offset = "0x14")]
	public int id;

	// Token: 0x0400067A RID: 1658
	[Token(Token = "0x400067A")]
	[FieldOffset(Offset = "0x18")]
	public int amount;

	// Token: 0x0400067B RID: 1659
	[Token(Token = "0x400067B")]
	[FieldOffset(Offset = "0x1C")]
	public Money price;
}
