using System.Runtime.InteropServices;

namespace Qualetro
{
	// Token: 0x0200014E RID: 334
	[StructLayout(LayoutKind.Explicit)]
	public struct UnionEx
	{
		// Token: 0x04000ADA RID: 2778
		[FieldOffset(0)]
		public double val;

		// Token: 0x04000ADB RID: 2779
		[FieldOffset(0)]
		public ulong bits;
	}
}
