using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

namespace AppsFlyerSDK
{
	// Token: 0x020002EF RID: 751
	[Token(Token = "0x20002EF")]
	public interface IAppsFlyerValidateReceipt
	{
		// Token: 0x06001E5B RID: 7771
		[Token(Token = "0x6001E5B")]
		void didFinishValidateReceipt(string result);

		// Token: 0x06001E5C RID: 7772
		[Token(Token = "0x6001E5C")]
		void didFinishValidateReceiptWithError(string error);
	}
}
