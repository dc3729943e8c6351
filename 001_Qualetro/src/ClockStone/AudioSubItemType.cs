using System.Runtime.CompilerServices;
using Il2CppDummyDll;

namespace ClockStone
{
	// Token: 0x020002D3 RID: 723
	[Token(Token = "0x20002D3")]
	public enum AudioSubItemType
	{
		// Token: 0x040010D1 RID: 4305
		[Token(Token = "0x40010D1")]
		Clip,
		// Token: 0x040010D2 RID: 4306
		[Token(Token = "0x40010D2")]
		Item
	}
}
