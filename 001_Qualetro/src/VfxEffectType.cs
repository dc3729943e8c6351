using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Effects run 0 to 8. Coin, Chest, Bomb, LevelUp and Magnet share names with UnitType but not its
/// values, so do not cast between the two enums.
/// </summary>
[Token(Token = "0x2000098")]
public enum VfxEffectType
{
	// Token: 0x04000693 RID: 1683
	[Token(Token = "0x4000693")]
	Merge,
	// Token: 0x04000694 RID: 1684
	[Token(Token = "0x4000694")]
	Garbge,
	// Token: 0x04000695 RID: 1685
	[Token(Token = "0x4000695")]
	Coin,
	// Token: 0x04000696 RID: 1686
	[Token(Token = "0x4000696")]
	Chest,
	// Token: 0x04000697 RID: 1687
	[Token(Token = "0x4000697")]
	Bomb,
	// Token: 0x04000698 RID: 1688
	[Token(Token = "0x4000698")]
	LevelUp,
	// Token: 0x04000699 RID: 1689
	[Token(Token = "0x4000699")]
	Magnet,
	// Token: 0x0400069A RID: 1690
	[Token(Token = "0x400069A")]
	Shake,
	// Token: 0x0400069B RID: 1691
	[Token(Token = "0x400069B")]
	Remove
}
