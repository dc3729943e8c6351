using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

namespace AppsFlyerSDK
{
	// Token: 0x020002ED RID: 749
	[Token(Token = "0x20002ED")]
	public interface IAppsFlyerConversionData
	{
		// Token: 0x06001E54 RID: 7764
		[Token(Token = "0x6001E54")]
		void onConversionDataSuccess(string conversionData);

		// Token: 0x06001E55 RID: 7765
		[Token(Token = "0x6001E55")]
		void onConversionDataFail(string error);

		// Token: 0x06001E56 RID: 7766
		[Token(Token = "0x6001E56")]
		void onAppOpenAttribution(string attributionData);

		// Token: 0x06001E57 RID: 7767
		[Token(Token = "0x6001E57")]
		void onAppOpenAttributionFailure(string error);
	}
}
