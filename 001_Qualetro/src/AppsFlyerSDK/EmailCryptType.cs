using System.Runtime.CompilerServices;
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	// Token: 0x020002E7 RID: 743
	[Token(Token = "0x20002E7")]
	public enum EmailCryptType
	{
		// Token: 0x04001149 RID: 4425
		[Token(Token = "0x4001149")]
		EmailCryptTypeNone,
		// Token: 0x0400114A RID: 4426
		[Token(Token = "0x400114A")]
		EmailCryptTypeSHA256
	}
}
