using System;

namespace Qualetro
{
	// Token: 0x0200020E RID: 526
	[Serializable]
	public class UISpriteAnimationInfo 
	{
		// Token: 0x04000D4A RID: 3402
		public string frame;

		// Token: 0x04000D4B RID: 3403
		public float duration;
	}
}
