using System;
using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

namespace AnimationOrTween
{
	// Token: 0x02000271 RID: 625
	[Token(Token = "0x2000271")]
	[Attribute(Name = "DoNotObfuscateNGUI", RVA = "0x77A2E8", Offset = "0x77A2E8")]
	public enum DisableCondition
	{
		// Token: 0x04000E9D RID: 3741
		[Token(Token = "0x4000E9D")]
		DisableAfterReverse = -1,
		// Token: 0x04000E9E RID: 3742
		[Token(Token = "0x4000E9E")]
		DoNotDisable,
		// Token: 0x04000E9F RID: 3743
		[Token(Token = "0x4000E9F")]
		DisableAfterForward
	}
}
