using System.Runtime.CompilerServices;
using Il2CppDummyDll;

namespace AppsFlyerSDK
{
	// Token: 0x020002EC RID: 748
	[Token(Token = "0x20002EC")]
	public enum DeepLinkError
	{
		// Token: 0x04001156 RID: 4438
		[Token(Token = "0x4001156")]
		TIMEOUT,
		// Token: 0x04001157 RID: 4439
		[Token(Token = "0x4001157")]
		NETWORK,
		// Token: 0x04001158 RID: 4440
		[Token(Token = "0x4001158")]
		HTTP_STATUS_CODE,
		// Token: 0x04001159 RID: 4441
		[Token(Token = "0x4001159")]
		UNEXPECTED
	}
}
