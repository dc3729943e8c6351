using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Kinds of shop item, with lowercase names. Unity serializes enums by their underlying int, so add
/// new kinds at the end.
/// </summary>
[Token(Token = "0x2000091")]
public enum ProductItemType
{
	// Token: 0x04000670 RID: 1648
	[Token(Token = "0x4000670")]
	unit,
	// Token: 0x04000671 RID: 1649
	[Token(Token = "0x4000671")]
	revive,
	// Token: 0x04000672 RID: 1650
	[Token(Token = "0x4000672")]
	reward,
	// Token: 0x04000673 RID: 1651
	[Token(Token = "0x4000673")]
	coin,
	// Token: 0x04000674 RID: 1652
	[Token(Token = "0x4000674")]
	bomb,
	// Token: 0x04000675 RID: 1653
	[Token(Token = "0x4000675")]
	levelUp,
	// Token: 0x04000676 RID: 1654
	[Token(Token = "0x4000676")]
	magnet,
	// Token: 0x04000677 RID: 1655
	[Token(Token = "0x4000677")]
	shake
}
