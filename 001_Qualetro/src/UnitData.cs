using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// A unit's position and radius. Because it is a struct, each copy is independent.
/// </summary>
[Token(Token = "0x20000A1")]
public struct UnitData
{
	// Token: 0x040006D5 RID: 1749
	[Token(Token = "0x40006D5")]
	[FieldOffset(Offset = "0x0")]
	public float x;

	// Token: 0x040006D6 RID: 1750
	[Token(Token = "0x40006D6")]
	[FieldOffset(Offset = "0x4")]
	public float y;

	// Token: 0x040006D7 RID: 1751
	[Token(Token = "0x40006D7")]
	[FieldOffset(Offset = "0x8")]
	public float radius;
}
