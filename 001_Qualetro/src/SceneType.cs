using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Scene names. Note that they are capitalised, unlike the panel ids.
/// </summary>
[Token(Token = "0x20000C3")]
public static class SceneType
{
	// Token: 0x04000816 RID: 2070
	[Token(Token = "0x4000816")]
	public const string SPLASH = "Splash";

	// Token: 0x04000817 RID: 2071
	[Token(Token = "0x4000817")]
	public const string GAME = "Game";
}
