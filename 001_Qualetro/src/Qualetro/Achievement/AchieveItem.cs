using System;

namespace Qualetro.Achievement
{
	/// <summary>
	/// Unity serializes this sealed class field by field. Renaming a field drops the value saved
	/// under the old name.
	/// </summary>
	[Serializable]
	public sealed class AchieveItem
	{
		// Token: 0x04000E68 RID: 3688
		public int id;

		// Token: 0x04000E69 RID: 3689
		public int hash;

		// Token: 0x04000E6A RID: 3690
		public AchievePropertyType type;

		// Token: 0x04000E6B RID: 3691
		public string category;

		// Token: 0x04000E6C RID: 3692
		public bool hasAction;

		// Token: 0x04000E6D RID: 3693
		public string action;

		// Token: 0x04000E6E RID: 3694
		public bool hasName;

		// Token: 0x04000E6F RID: 3695
		public string name;

		[NonSerialized]
		public int _lastValue;
	}
}
