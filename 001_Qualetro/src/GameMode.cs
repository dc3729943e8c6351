using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Stage modes. Default has value zero, so an unset GameMode field reads as Default.
/// </summary>
[Token(Token = "0x2000094")]
public enum GameMode
{
	// Token: 0x0400067F RID: 1663
	[Token(Token = "0x400067F")]
	Default,
	// Token: 0x04000680 RID: 1664
	[Token(Token = "0x4000680")]
	Tutorial,
	// Token: 0x04000681 RID: 1665
	[Token(Token = "0x4000681")]
	StageTutorial,
	// Token: 0x04000682 RID: 1666
	[Token(Token = "0x4000682")]
	Stage
}
