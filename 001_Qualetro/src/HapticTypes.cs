using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Kinds of haptic feedback. Values run 0 to 6 in declaration order, so reordering members changes
/// each underlying number.
/// </summary>
[Token(Token = "0x200000A")]
public enum HapticTypes
{
	// Token: 0x0400007C RID: 124
	[Token(Token = "0x400007C")]
	Selection,
	// Token: 0x0400007D RID: 125
	[Token(Token = "0x400007D")]
	Success,
	// Token: 0x0400007E RID: 126
	[Token(Token = "0x400007E")]
	Warning,
	// Token: 0x0400007F RID: 127
	[Token(Token = "0x400007F")]
	Failure,
	// Token: 0x04000080 RID: 128
	[Token(Token = "0x4000080")]
	LightImpact,
	// Token: 0x04000081 RID: 129
	[Token(Token = "0x4000081")]
	MediumImpact,
	// Token: 0x04000082 RID: 130
	[Token(Token = "0x4000082")]
	HeavyImpact
}
