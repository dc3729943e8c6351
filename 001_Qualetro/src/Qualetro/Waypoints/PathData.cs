using System;
using UnityEngine;

namespace Qualetro.Waypoints
{
	/// <summary>
	/// Nothing here ties waypoints, delayPoints and randomPoints to the same length, so check each
	/// index against its own array.
	/// </summary>
	[Serializable]
	public class PathData
	{
		// Token: 0x04000E07 RID: 3591
		public Vector3[] waypoints;

		// Token: 0x04000E08 RID: 3592
		public float[] delayPoints;

		// Token: 0x04000E09 RID: 3593
		public bool[] randomPoints;

		// Token: 0x04000E0A RID: 3594
		public bool isClosed;

		// Token: 0x04000E0B RID: 3595
		public bool isCurved;

		// Token: 0x04000E0C RID: 3596
		public int linesCount;

		// Token: 0x04000E0D RID: 3597
		public Vector3[] bezierPoints;

		// Token: 0x04000E0E RID: 3598
		public Color color;

		// Token: 0x04000E0F RID: 3599
		public UnityEngine.Vector3[] drawPoints;
	}
}
