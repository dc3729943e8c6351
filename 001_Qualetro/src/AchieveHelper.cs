using System;
using System.Collections.Generic;
using System.Linq;
using Qualetro;
using Qualetro.Achievement;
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
            AchieveSetting setting = AchieveSettings.Instance[status.achieveId];
            status.desc = setting.description;
            status.current = setting.current;
            status.total = setting.total;
            status.progress = setting.progress;
        }

        public override string ToString()
        {
            return achieveId + " " + desc + " " + current + "/" + total;
        }
    }

    /// <summary>
    /// Static reference field, so it stays null until something assigns it.
    /// </summary>
    private static Dictionary<int, int> rewardIdToSettingId;

    private const string VISIT_DAY = "_ACHIEVE_VISIT_DAY";

    /// <summary>
    /// Loads the progress, starts AchieveControl and counts the first visit of the day.
    /// </summary>
    public static void Init()
    {
        AchieveStore.Init();
        AchieveControl.Instance.Init();
        rewardIdToSettingId = AchieveSettings.Instance.ids.ToDictionary(id => AchieveSettings.Instance[id].rewardId);
        string today = DateTime.Now.ToString("yyyyMMdd");
        if (PlayerData.Get(VISIT_DAY, "") != today)
        {
            PlayerData.Set(VISIT_DAY, today);
            Report(DefineAchieveKeys.CAT_VISIT_DAILY);
        }
    }

    public static AchieveStatus GetAchieveStatus(int rewardId)
    {
        AchieveStatus status = new AchieveStatus { rewardId = rewardId, achieveId = rewardIdToSettingId[rewardId] };
        AchieveStatus.UpdateItemInfo(status);
        return status;
    }

    public static float GetDecoProgress()
    {
        return (float)GetUnlockedDecos().Count / rewardIdToSettingId.Count;
    }

    public static void WatchAd()
    {
        Report(DefineAchieveKeys.CAT_WATCH);
    }

    /// <summary>
    /// Grants the reward of each achieved one (its reward id is the coins it gives) through the
    /// binding store, and returns the reward ids.
    /// </summary>
    public static int[] GetRewards(int[] unlocked)
    {
        if (unlocked.Length == 0)
        {
            return unlocked;
        }
        int[] rewards = unlocked.Select(id => AchieveControl.Instance.GetReward(id)).Where(reward => reward >= 0).ToArray();
        IDataProvider<int> coin = (IDataProvider<int>)DataContext.Instance.GetData(BindingDataType.COIN);
        coin.SetValue(coin.Value + rewards.Sum());
        return rewards;
    }

    public static List<int> GetUnlockedDecos()
    {
        return AchieveSettings.Instance.GetUnlockedAchieveIds().Select(id => AchieveSettings.Instance[id].rewardId).ToList();
    }

    /// <summary>
    /// The achievements unlocked since the last call; they are saved as unlocked.
    /// </summary>
    public static int[] GetNewUnlocked()
    {
        int[] ids = AchieveControl.Instance.GetNewUnlockedAchieveIds();
        AchieveControl.Instance.Flush();
        return ids;
    }

    /// <summary>
    /// Counts what a category names (DefineAchieveKeys: a merge, a gatcha with its action, a
    /// level up, ...) and grants the rewards it unlocks; returns their reward ids.
    /// </summary>
    public static int[] Report(string category, string action = "", int amount = 1)
    {
        AchieveControl.Instance.Incr(category, action, string.Empty, false, amount);
        return GetRewards(GetNewUnlocked());
    }
}
