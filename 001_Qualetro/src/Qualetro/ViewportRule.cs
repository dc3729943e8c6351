using System;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// This is a struct, so a rule read out of rules is a copy. Write back to the array element to
	/// change it.
	/// </summary>
	[Serializable]
	public struct ViewportRule
	{
		// Token: 0x04000A5E RID: 2654
		public string name;

		// Token: 0x04000A5F RID: 2655
		public float width;

		// Token: 0x04000A60 RID: 2656
		public float height;

		// Token: 0x04000A61 RID: 2657
		public ViewportOrientation orientation;

		// Token: 0x04000A62 RID: 2658
		public Rect offset;

		// Token: 0x04000A63 RID: 2659
		public bool isScale;
	}
}
