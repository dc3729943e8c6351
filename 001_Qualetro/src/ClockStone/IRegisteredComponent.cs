using System;
using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

namespace ClockStone
{
	// Token: 0x020002DF RID: 735
	[Token(Token = "0x20002DF")]
	public interface IRegisteredComponent
	{
		// Token: 0x06001DBD RID: 7613
		[Token(Token = "0x6001DBD")]
		Type GetRegisteredComponentBaseClassType();
	}
}
