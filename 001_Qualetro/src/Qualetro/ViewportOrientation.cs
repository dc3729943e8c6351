namespace Qualetro
{
	// Token: 0x0200012C RID: 300
	public enum ViewportOrientation
	{
		// Token: 0x04000A5B RID: 2651
		Both,
		// Token: 0x04000A5C RID: 2652
		Portrait,
		// Token: 0x04000A5D RID: 2653
		Landscape
	}
}
