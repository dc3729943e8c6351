using System;
using UnityEngine.Purchasing;

namespace Qualetro
{
	// Token: 0x020001DC RID: 476
	[Serializable]
	public class StoreProductInfo
	{
		// Token: 0x04000C30 RID: 3120
		public string id;

		// Token: 0x04000C31 RID: 3121
		public ProductType type;

		// Token: 0x04000C32 RID: 3122
		public string googlePlayId;

		// Token: 0x04000C33 RID: 3123
		public string appleAppStoreId;
	}
}
