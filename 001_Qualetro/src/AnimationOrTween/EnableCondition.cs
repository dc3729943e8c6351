using System;
using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

namespace AnimationOrTween
{
	// Token: 0x02000270 RID: 624
	[Token(Token = "0x2000270")]
	[Attribute(Name = "DoNotObfuscateNGUI", RVA = "0x77A2D8", Offset = "0x77A2D8")]
	public enum EnableCondition
	{
		// Token: 0x04000E99 RID: 3737
		[Token(Token = "0x4000E99")]
		DoNothing,
		// Token: 0x04000E9A RID: 3738
		[Token(Token = "0x4000E9A")]
		EnableThenPlay,
		// Token: 0x04000E9B RID: 3739
		[Token(Token = "0x4000E9B")]
		IgnoreDisabledState
	}
}
