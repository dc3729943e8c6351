using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

// Token: 0x02000041 RID: 65
[Token(Token = "0x2000041")]
public class MinMaxRangeAttribute : PropertyAttribute
{
	// Token: 0x04000286 RID: 646
	[Token(Token = "0x4000286")]
	[FieldOffset(Offset = "0x10")]
	public float minLimit;

	// Token: 0x04000287 RID: 647
	[Token(Token = "0x4000287")]
	[FieldOffset(Offset = "0x14")]
	public float maxLimit;
}
