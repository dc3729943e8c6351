namespace Qualetro
{
	// Token: 0x0200022D RID: 557
	public enum VibrationStyle
	{
		// Token: 0x04000DDB RID: 3547
		DEFAULT,
		// Token: 0x04000DDC RID: 3548
		VIBRATE,
		// Token: 0x04000DDD RID: 3549
		LIGHT,
		// Token: 0x04000DDE RID: 3550
		MEDIUM,
		// Token: 0x04000DDF RID: 3551
		HEAVY,
		// Token: 0x04000DE0 RID: 3552
		SELECTION,
		// Token: 0x04000DE1 RID: 3553
		SUCCESS,
		// Token: 0x04000DE2 RID: 3554
		WARNING,
		// Token: 0x04000DE3 RID: 3555
		FAILURE
	}
}
