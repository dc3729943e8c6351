using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Display states of a stage. Locked is zero, so it is the default.
/// </summary>
[Token(Token = "0x2000095")]
public enum StageState
{
	// Token: 0x04000684 RID: 1668
	[Token(Token = "0x4000684")]
	Locked,
	// Token: 0x04000685 RID: 1669
	[Token(Token = "0x4000685")]
	Normal,
	// Token: 0x04000686 RID: 1670
	[Token(Token = "0x4000686")]
	Selected
}
