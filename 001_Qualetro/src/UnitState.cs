using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Values start at 1, so the default zero matches no named state.
/// </summary>
[Token(Token = "0x2000097")]
public enum UnitState
{
	// Token: 0x0400068F RID: 1679
	[Token(Token = "0x400068F")]
	Shooted = 1,
	// Token: 0x04000690 RID: 1680
	[Token(Token = "0x4000690")]
	Spawned,
	// Token: 0x04000691 RID: 1681
	[Token(Token = "0x4000691")]
	Idle
}
