/*
 * Defines a single constant product identifier string, whose value is "no_ads".
 */
using System.Runtime.CompilerServices;
using Il2CppDummyDll;

[Token(Token = "0x20000C2")]
public static class ProductIds
{
	// Token: 0x04000815 RID: 2069
	[Token(Token = "0x4000815")]
	public const string PID_NO_ADS = "no_ads";
}
