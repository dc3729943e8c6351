using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

namespace AppsFlyerSDK
{
	// Token: 0x020002EE RID: 750
	[Token(Token = "0x20002EE")]
	public interface IAppsFlyerUserInvite
	{
		// Token: 0x06001E58 RID: 7768
		[Token(Token = "0x6001E58")]
		void onInviteLinkGenerated(string link);

		// Token: 0x06001E59 RID: 7769
		[Token(Token = "0x6001E59")]
		void onInviteLinkGeneratedFailure(string error);

		// Token: 0x06001E5A RID: 7770
		[Token(Token = "0x6001E5A")]
		void onOpenStoreLinkGenerated(string link);
	}
}
