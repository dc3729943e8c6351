using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Contract for an NGUI sprite atlas: the material, sprite list, texture and pixel size, plus
/// lookup of sprite data by name. texture and premultipliedAlpha have only getters, so callers
/// cannot assign them through this interface. replacement refers to another INGUIAtlas, so one
/// atlas can refer on to another. The GetListOfSprites overload takes a match string; the other
/// overload takes no argument.
/// </summary>
[Token(Token = "0x2000064")]
public interface INGUIAtlas
{
	// Token: 0x170000DC RID: 220
	// (get) Token: 0x060005D0 RID: 1488
	// (set) Token: 0x060005D1 RID: 1489
	[Token(Token = "0x170000DC")]
	Material spriteMaterial { [Token(Token = "0x60005D0")] get; [Token(Token = "0x60005D1")] set; }

	// Token: 0x170000DD RID: 221
	// (get) Token: 0x060005D2 RID: 1490
	// (set) Token: 0x060005D3 RID: 1491
	[Token(Token = "0x170000DD")]
	List<UISpriteData> spriteList { [Token(Token = "0x60005D2")] get; [Token(Token = "0x60005D3")] set; }

	// Token: 0x170000DE RID: 222
	// (get) Token: 0x060005D4 RID: 1492
	[Token(Token = "0x170000DE")]
	Texture texture { [Token(Token = "0x60005D4")] get; }

	// Token: 0x170000DF RID: 223
	// (get) Token: 0x060005D5 RID: 1493
	// (set) Token: 0x060005D6 RID: 1494
	[Token(Token = "0x170000DF")]
	float pixelSize { [Token(Token = "0x60005D5")] get; [Token(Token = "0x60005D6")] set; }

	// Token: 0x170000E0 RID: 224
	// (get) Token: 0x060005D7 RID: 1495
	[Token(Token = "0x170000E0")]
	bool premultipliedAlpha { [Token(Token = "0x60005D7")] get; }

	// Token: 0x170000E1 RID: 225
	// (get) Token: 0x060005D8 RID: 1496
	// (set) Token: 0x060005D9 RID: 1497
	[Token(Token = "0x170000E1")]
	INGUIAtlas replacement { [Token(Token = "0x60005D8")] get; [Token(Token = "0x60005D9")] set; }

	// Token: 0x060005DA RID: 1498
	[Token(Token = "0x60005DA")]
	UISpriteData GetSprite(string name);

	// Token: 0x060005DB RID: 1499
	[Token(Token = "0x60005DB")]
	BetterList<string> GetListOfSprites();

	// Token: 0x060005DC RID: 1500
	[Token(Token = "0x60005DC")]
	BetterList<string> GetListOfSprites(string match);

	// Token: 0x060005DD RID: 1501
	[Token(Token = "0x60005DD")]
	bool References(INGUIAtlas atlas);

	// Token: 0x060005DE RID: 1502
	[Token(Token = "0x60005DE")]
	void MarkAsChanged();

	// Token: 0x060005DF RID: 1503
	[Token(Token = "0x60005DF")]
	void SortAlphabetically();
}
