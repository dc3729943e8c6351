using System.Runtime.CompilerServices;
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	// Token: 0x020002EB RID: 747
	[Token(Token = "0x20002EB")]
	public enum DeepLinkStatus
	{
		// Token: 0x04001152 RID: 4434
		[Token(Token = "0x4001152")]
		FOUND,
		// Token: 0x04001153 RID: 4435
		[Token(Token = "0x4001153")]
		NOT_FOUND,
		// Token: 0x04001154 RID: 4436
		[Token(Token = "0x4001154")]
		ERROR
	}
}
