/*
 * Returns how near the given levels are to the target level: their summed POW_2 entries divided by
 * the target's entry, capped at 1, or 1 at once if any level already reaches the target.
 */
using System.Numerics;
using System.Runtime.CompilerServices;

public static class MergeUtil
{
	public static float CalcNextUnitLevelProgress(int target, int[] levels)
	{
		BigInteger sum = BigInteger.Zero;
		foreach (int level in levels)
		{
			if (level >= target)
			{
				return 1f;
			}
			sum += Constants.POW_2[level];
		}
		return sum >= Constants.POW_2[target] ? 1f : (float)((double)sum / (double)Constants.POW_2[target]);
	}
}
