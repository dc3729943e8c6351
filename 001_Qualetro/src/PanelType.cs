using System.Runtime.CompilerServices;
using Il2CppDummyDll;

/// <summary>
/// Panel identifiers kept as string constants rather than an enum. Any string compiles where a
/// panel id is expected, so a mistyped literal shows up only at run time; use these constants
/// instead. String comparison is case-sensitive by default, and the casing here is mixed: UNKNOWN
/// and STATIC are uppercase, while every other value is lowercase snake_case. Several ids come in
/// related pairs, such as reward_chest and reward_chest_more, or level_up_odd and level_up_even, so
/// pick the exact one. Each const value is copied into the code that uses it when compiled, so
/// changing a value requires rebuilding every assembly that references it.
/// </summary>
[Token(Token = "0x20000C1")]
public static class PanelType
{
	// Token: 0x040007F1 RID: 2033
	[Token(Token = "0x40007F1")]
	public const string UNKNOWN = "UNKNOWN";

	// Token: 0x040007F2 RID: 2034
	[Token(Token = "0x40007F2")]
	public const string STATIC = "STATIC";

	// Token: 0x040007F3 RID: 2035
	[Token(Token = "0x40007F3")]
	public const string AD_VIDEO = "ad_video";

	// Token: 0x040007F4 RID: 2036
	[Token(Token = "0x40007F4")]
	public const string AD_INTERSTITIAL = "ad_interstitial";

	// Token: 0x040007F5 RID: 2037
	[Token(Token = "0x40007F5")]
	public const string AGREEMENT = "agreement";

	// Token: 0x040007F6 RID: 2038
	[Token(Token = "0x40007F6")]
	public const string PRIVACY_POLICY = "privacy_policy";

	// Token: 0x040007F7 RID: 2039
	[Token(Token = "0x40007F7")]
	public const string SOCIAL_LOGIN = "social_login";

	// Token: 0x040007F8 RID: 2040
	[Token(Token = "0x40007F8")]
	public const string STORE_LOADING = "store_loading";

	// Token: 0x040007F9 RID: 2041
	[Token(Token = "0x40007F9")]
	public const string PRODUCT_RESTORED = "product_restored";

	// Token: 0x040007FA RID: 2042
	[Token(Token = "0x40007FA")]
	public const string COMPLETE_BUY = "complete_buy";

	// Token: 0x040007FB RID: 2043
	[Token(Token = "0x40007FB")]
	public const string REVIEW = "review";

	// Token: 0x040007FC RID: 2044
	[Token(Token = "0x40007FC")]
	public const string ATTEND = "attend";

	// Token: 0x040007FD RID: 2045
	[Token(Token = "0x40007FD")]
	public const string REWARD_ATTEND = "reward_attend";

	// Token: 0x040007FE RID: 2046
	[Token(Token = "0x40007FE")]
	public const string NEED_COIN = "need_coin";

	// Token: 0x040007FF RID: 2047
	[Token(Token = "0x40007FF")]
	public const string OPTION = "option";

	// Token: 0x04000800 RID: 2048
	[Token(Token = "0x4000800")]
	public const string PAUSE = "pause";

	// Token: 0x04000801 RID: 2049
	[Token(Token = "0x4000801")]
	public const string GAME = "game";

	// Token: 0x04000802 RID: 2050
	[Token(Token = "0x4000802")]
	public const string GAME_OVER = "game_over";

	// Token: 0x04000803 RID: 2051
	[Token(Token = "0x4000803")]
	public const string CONFIRM_RESTART = "confirm_restart";

	// Token: 0x04000804 RID: 2052
	[Token(Token = "0x4000804")]
	public const string STAGE_CLEAR_BEFORE = "stage_clear_before";

	// Token: 0x04000805 RID: 2053
	[Token(Token = "0x4000805")]
	public const string STAGE_CLEAR = "stage_clear";

	// Token: 0x04000806 RID: 2054
	[Token(Token = "0x4000806")]
	public const string LEVEL_UP_ODD = "level_up_odd";

	// Token: 0x04000807 RID: 2055
	[Token(Token = "0x4000807")]
	public const string LEVEL_UP_EVEN = "level_up_even";

	// Token: 0x04000808 RID: 2056
	[Token(Token = "0x4000808")]
	public const string SHOP = "shop";

	// Token: 0x04000809 RID: 2057
	[Token(Token = "0x4000809")]
	public const string REWARD_UNIT = "reward_unit";

	// Token: 0x0400080A RID: 2058
	[Token(Token = "0x400080A")]
	public const string REWARD_COIN = "reward_coin";

	// Token: 0x0400080B RID: 2059
	[Token(Token = "0x400080B")]
	public const string REWARD_CHEST = "reward_chest";

	// Token: 0x0400080C RID: 2060
	[Token(Token = "0x400080C")]
	public const string REWARD_CHEST_MORE = "reward_chest_more";

	// Token: 0x0400080D RID: 2061
	[Token(Token = "0x400080D")]
	public const string REWARD_LEVELUP_CHEST = "reward_levelup_chest";

	// Token: 0x0400080E RID: 2062
	[Token(Token = "0x400080E")]
	public const string REWARD_LEVELUP_CHEST_MORE = "reward_levelup_chest_more";

	// Token: 0x0400080F RID: 2063
	[Token(Token = "0x400080F")]
	public const string STAGE_START = "stage_start";

	// Token: 0x04000810 RID: 2064
	[Token(Token = "0x4000810")]
	public const string BOOK = "book";

	// Token: 0x04000811 RID: 2065
	[Token(Token = "0x4000811")]
	public const string SELECT_STAGE = "select_stage";

	// Token: 0x04000812 RID: 2066
	[Token(Token = "0x4000812")]
	public const string ITEM_BUY = "item_buy";

	// Token: 0x04000813 RID: 2067
	[Token(Token = "0x4000813")]
	public const string ITEM_USE = "item_use";

	// Token: 0x04000814 RID: 2068
	[Token(Token = "0x4000814")]
	public const string RESUME = "resume";
}
