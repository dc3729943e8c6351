/*
 * Holds the serialized achievement settings and resolves them by id. The indexer builds an
 * id-to-setting dictionary on first use and answers from it. ids and GetUnlockedAchieveIds scan
 * the serialized list on each call, and the unlocked test reads progress through AchieveControl.
 * GetLockedAchieveIds returns the ids that are not unlocked.
 */
namespace Qualetro.Achievement
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    /// <summary>
    /// 実績設定の管理
    /// </summary>
    sealed public class AchieveSettings : SingletonSO<AchieveSettings>
    {
        [SerializeField]
        List<AchieveSetting> items;

        /// <summary>
        /// Built on the first indexer call; later changes to items are not reflected in it.
        /// </summary>
        Dictionary<int, AchieveSetting> table;

        /// <summary>
        /// テーブルを構築する。.
        /// </summary>
        void PrepareTable()
        {
            // ToDictionary throws on duplicate ids.
            table = items.ToDictionary(i => i.id, i => i);
        }

        /// <summary>
        /// 達成済みの実績一覧を取得する。.
        /// </summary>
        /// <returns>
        /// 達成済み実績の配列.
        /// </returns>
        public List<int> GetUnlockedAchieveIds()
        {
            return items
            .Where(c => c.isUnlocked)
            .Select(c => c.id)
            .ToList();
        }

        /// <summary>
        /// 未達成の実績一覧を取得する。.
        /// </summary>
        /// <returns>
        /// 未達成実績の配列.
        /// </returns>
        public List<int> GetLockedAchieveIds()
        {
            // This works on AchieveSettings.Instance rather than this object, and the local name
            // hides the items field.
            var items = AchieveSettings.Instance;
            var ids = items.GetUnlockedAchieveIds();

            return items
            .ids
            .Where(c => false == ids.Contains(c))
            .ToList();
        }

        /// <summary>
        /// 実績のID一覧。.
        /// </summary>
        public int[] ids
        {
            get
            {
                // Builds a new array on every access, so loops over ids rebuild it each time they
                // read it.
                return items
                    .Select(c => c.id)
                    .ToArray();
            }
        }

        /// <summary>
        /// 実績設定を取得する。.
        /// </summary>
        /// <param name="achieveId">
        /// 実績ID.
        /// </param>
        /// <returns>
        /// 実績設定
        /// </returns>
        public AchieveSetting this[int achieveId]
        {
            get
            {
                if (null == table)
                {
                    PrepareTable();
                }

                // An unknown id throws KeyNotFoundException instead of returning null.
                return table[achieveId];
            }
        }
    }
}
