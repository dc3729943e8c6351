using System;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// Every flag starts as false and backdropType starts as its zero value until set in the
	/// Inspector.
	/// </summary>
	[Serializable]
	public class UIPanelControllerConfig 
	{
		// Token: 0x04000CCB RID: 3275
		public bool isWholePopup;

		// Token: 0x04000CCC RID: 3276
		public bool fixChildPanelDepth;

		// Token: 0x04000CCD RID: 3277
		public bool hidePreviousPanels;

		// Token: 0x04000CCE RID: 3278
		public bool alwaysShow;

		// Token: 0x04000CCF RID: 3279
		public PanelBackdropType backdropType;

		// Token: 0x04000CD0 RID: 3280
		public bool fixBackdropSize;

		// Token: 0x04000CD1 RID: 3281
		public bool manuallyStart;

		// Token: 0x04000CD2 RID: 3282
		public bool deactivateOnStart;

		// Token: 0x04000CD3 RID: 3283
		public bool reuseable;

		public bool visibleOfUnderlayView
		{
			get
			{
				return !this.hidePreviousPanels;
			}
		}
	}
}
