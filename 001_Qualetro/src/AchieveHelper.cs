using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Being static, all state here, including the reward map, is shared app-wide and survives scene
/// loads.
/// </summary>
public static class AchieveHelper
{
    public class AchieveStatus
    {
        public int rewardId;

        public int achieveId;

        public string desc;

        public int current;

        public int total;

        public float progress;

        public int pose;

        public int unit;

        public static void UpdateItemInfo(AchieveStatus status)
        {
        }

        public override string ToString()
        {
            return null;
        }
    }

    /// <summary>
    /// Static reference field, so it stays null until something assigns it.
    /// </summary>
    private static Dictionary<int, int> rewardIdToSettingId;

    public static void Init()
    {
    }

    public static AchieveStatus GetAchieveStatus(int rewardId)
    {
        return null;
    }

    public static float GetDecoProgress()
    {
        return default(float);
    }

    public static void WatchAd()
    {
    }

    public static int[] GetRewards(int[] unlocked)
    {
        return null;
    }

    public static List<int> GetUnlockedDecos()
    {
        return null;
    }

    public static int[] GetNewUnlocked()
    {
        return null;
    }
}
