using System;
using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

namespace AnimationOrTween
{
	// Token: 0x0200026F RID: 623
	[Token(Token = "0x200026F")]
	[Attribute(Name = "DoNotObfuscateNGUI", RVA = "0x77A2C8", Offset = "0x77A2C8")]
	public enum Direction
	{
		// Token: 0x04000E95 RID: 3733
		[Token(Token = "0x4000E95")]
		Reverse = -1,
		// Token: 0x04000E96 RID: 3734
		[Token(Token = "0x4000E96")]
		Toggle,
		// Token: 0x04000E97 RID: 3735
		[Token(Token = "0x4000E97")]
		Forward
	}
}
