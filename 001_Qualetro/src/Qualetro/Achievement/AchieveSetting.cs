/*
 * Describes one achievement: its id, the properties that count toward it, a reward id and a
 * description. total sums the properties' targets and caches the result. current reads stored
 * progress through AchieveControl, progress divides it by total, and isUnlocked is true once
 * progress reaches 1.
 */
namespace Qualetro.Achievement
{
    using System;
    using System.Linq;
    using System.Numerics;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    /// <summary>
    /// 実績の定義.
    /// </summary>
    [Serializable]
    sealed public class AchieveSetting
    {
        /// <summary>
        /// 実績ID.
        /// </summary>
        public int id;

        /// <summary>
        /// 達成扱いにするプロパティ.
        /// </summary>
        public AchieveProperty[] relatedProperties;

        /// <summary>
        /// 実績解除報酬ID.
        /// </summary>
        public int rewardId;

        /// <summary>
        /// 実績内容の説明文.
        /// </summary>
        public string description;

        /// <summary>
        /// キャッシュされた達成条件の合計値.
        /// </summary>
        int _total;

        /// <summary>
        /// 実績達成時はtrue.
        /// </summary>
        public bool isUnlocked
        {
            get
            {
                // progress clamps at 1, so this holds exactly when current is at least total.
                return progress >= 1f;
            }
        }

        /// <summary>
        /// 進捗度合いを取得する。.
        /// </summary>
        public float progress
        {
            get
            {
                // Example: current 6 of total 8 gives 0.75, and 10 of 8 clamps to 1.
                return Mathf.Clamp(((float)current / (float)total), 0f, 1f);
            }
        }

        /// <summary>
        /// プレイヤーデータに記録された実績達成状況を取得する。.
        /// </summary>
        public int current
        {
            get
            {
                return AchieveControl.Instance.Get(id);
            }
        }

        /// <summary>
        /// 実績達成条件の合計値を取得する。.
        /// </summary>
        public int total
        {
            get
            {
                // A cached value of 0 or less counts as absent, so targets summing to 0 or less
                // are summed again on every read. Example: targets 3 and 5 cache 8.
                return 0 >= _total
                    ? (_total = relatedProperties.Sum(c => c.target))
                    : _total;
            }
        }
    }
}
