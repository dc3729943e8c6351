using System;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// Unity saves each public field of this serializable class by its name in scenes and assets,
	/// so renaming or retyping a field loses values already saved. The integer and float spacing
	/// pairs are both stored at all times, whatever useFloatSpacing holds.
	/// </summary>
	[Serializable]
	public class UILabelStyle 
	{
		// Token: 0x04000D22 RID: 3426
		public string name;

		// Token: 0x04000D23 RID: 3427
		public Font font;

		// Token: 0x04000D24 RID: 3428
		public UnityEngine.Object fontObject;

		// Token: 0x04000D25 RID: 3429
		public int fontSize;

		// Token: 0x04000D26 RID: 3430
		public FontStyle fontStyle;

		// Token: 0x04000D27 RID: 3431
		public Color fontColor;

		// Token: 0x04000D28 RID: 3432
		public NGUIText.Alignment alignment;

		// Token: 0x04000D29 RID: 3433
		public bool useFloatSpacing;

		// Token: 0x04000D2A RID: 3434
		public int spacingX;

		// Token: 0x04000D2B RID: 3435
		public int spacingY;

		// Token: 0x04000D2C RID: 3436
		public float floatSpacingX;

		// Token: 0x04000D2D RID: 3437
		public float floatSpacingY;

		// Token: 0x04000D2E RID: 3438
		public bool useGradient;

		// Token: 0x04000D2F RID: 3439
		public Color gradientTop;

		// Token: 0x04000D30 RID: 3440
		public Color gradientBottom;

		// Token: 0x04000D31 RID: 3441
		public UILabel.Effect effectStyle;

		// Token: 0x04000D32 RID: 3442
		public Color effectColor;

		// Token: 0x04000D33 RID: 3443
		public Vector2 effectDistance;

		// Token: 0x04000D34 RID: 3444
		public UILabel.Modifier modifier;

		// Token: 0x04000D35 RID: 3445
		public UILabel.Overflow overflow;

		// Token: 0x04000D36 RID: 3446
		public bool overflowEllipsis;

		// Token: 0x04000D37 RID: 3447
		public int overflowWidth;

		// Token: 0x04000D38 RID: 3448
		public int overflowHeight;
	}
}
