namespace Qualetro.Waypoints
{
	/// <summary>
	/// Unity saves this by its integer value, so reordering members changes the meaning of saved
	/// paths.
	/// </summary>
	public enum LoopType
	{
		// Token: 0x04000E16 RID: 3606
		Once,
		// Token: 0x04000E17 RID: 3607
		Loop,
		// Token: 0x04000E18 RID: 3608
		PingPong
	}
}
