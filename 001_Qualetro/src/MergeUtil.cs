using System.Numerics;
using System.Runtime.CompilerServices;

public static class MergeUtil
{
	public static float CalcNextUnitLevelProgress(int target, int[] levels)
	{
		return 0f;
	}
}
