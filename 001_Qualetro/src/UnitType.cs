using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Ball is zero. The special items take negative values from -11 to -15, apart from zero.
/// </summary>
[Token(Token = "0x2000096")]
public enum UnitType
{
	// Token: 0x04000688 RID: 1672
	[Token(Token = "0x4000688")]
	Ball,
	Garbge = -1,
	// Token: 0x04000689 RID: 1673
	[Token(Token = "0x4000689")]
	Coin = -11,
	// Token: 0x0400068A RID: 1674
	[Token(Token = "0x400068A")]
	Chest = -12,
	// Token: 0x0400068B RID: 1675
	[Token(Token = "0x400068B")]
	Bomb = -13,
	// Token: 0x0400068C RID: 1676
	[Token(Token = "0x400068C")]
	LevelUp = -14,
	// Token: 0x0400068D RID: 1677
	[Token(Token = "0x400068D")]
	Magnet = -15
}
