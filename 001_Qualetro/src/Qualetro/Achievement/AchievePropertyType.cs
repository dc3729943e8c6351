namespace Qualetro.Achievement
{
	/// <summary>
	/// Unity saves this as an integer, so inserting a member shifts existing saved values.
	/// </summary>
	public enum AchievePropertyType
	{
		// Token: 0x04000E79 RID: 3705
		Count,
		// Token: 0x04000E7A RID: 3706
		Flag
	}
}
