using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// How each unit level looks: label, prefab id, colour and material names. Because it is a struct,
/// assignment copies every field.
/// </summary>
[Token(Token = "0x2000099")]
public struct Unit
{
	// Token: 0x0400069C RID: 1692
	[Token(Token = "0x400069C")]
	[FieldOffset(Offset = "0x0")]
	public int level;

	// Token: 0x0400069D RID: 1693
	[Token(Token = "0x400069D")]
	[FieldOffset(Offset = "0x8")]
	public string label;

	// Token: 0x0400069E RID: 1694
	[Token(Token = "0x400069E")]
	[FieldOffset(Offset = "0x10")]
	public string prefabId;

	// Token: 0x0400069F RID: 1695
	[Token(Token = "0x400069F")]
	[FieldOffset(Offset = "0x18")]
	public Color color;

	// Token: 0x040006A0 RID: 1696
	[Token(Token = "0x40006A0")]
	[FieldOffset(Offset = "0x28")]
	public string blockMaterial;

	// Token: 0x040006A1 RID: 1697
	[Token(Token = "0x40006A1")]
	[FieldOffset(Offset = "0x30")]
	public string numberMaterial;
}
