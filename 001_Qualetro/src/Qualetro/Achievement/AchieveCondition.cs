namespace Qualetro.Achievement
{
	/// <summary>
	/// Unity stores enum members as integers, so add new members only at the end.
	/// </summary>
	public enum AchieveCondition
	{
		// Token: 0x04000E60 RID: 3680
		Greater,
		// Token: 0x04000E61 RID: 3681
		GreaterOrEquals,
		// Token: 0x04000E62 RID: 3682
		Less,
		// Token: 0x04000E63 RID: 3683
		LessOrEquals,
		// Token: 0x04000E64 RID: 3684
		Equals
	}
}
