/*
 * Defines one achievement condition: an item id, a condition and a target value, serialized by
 * Unity. Everything else is looked up on each read: item resolves the AchieveItem through
 * AchieveItems, current calls AchieveControl.Get with itemId, and isActive checks the item's hash.
 * hash is computed from the item's category, action and name on first use and then cached.
 */
namespace Qualetro.Achievement
{
    using System;
    using UnityEngine;

    /// <summary>
    /// 進捗設定のプロパティ構造体.
    /// </summary>
    [Serializable]
    sealed public class AchieveProperty
    {
        /// <summary>
        /// 進捗ID.
        /// </summary>
        public int itemId;

        /// <summary>
        /// 進捗条件.
        /// </summary>
        public AchieveCondition condition;

        /// <summary>
        /// 条件達成値.
        /// </summary>
        public int target;

        /// <summary>
        /// 検索用キーハッシュ.
        /// </summary>
        [NonSerialized, HideInInspector]
        public int _hash;

        /// <summary>
        /// 検索用キーハッシュ.
        /// </summary>
        public int hash
        {
            get
            {
                // A _hash of 0 counts as not yet computed, so a real hash of 0 would be recomputed
                // on every read; being NonSerialized, the cache starts empty after load. item must
                // resolve, or reading its category throws.
                _hash = _hash != 0
                    ? _hash
                    : AchieveUtil.MakeAchieveItemHash(item.category, item.action, item.name);

                return _hash;
            }
        }

        /// <summary>
        /// アクティブな進捗条件の場合はtrue.
        /// </summary>
        public bool isActive
        {
            get
            {
                var target = this;
                var item = AchieveItems.Instance[itemId];

                // target is this, so only the item check varies: true when the item exists and its
                // stored hash equals one rebuilt from its own fields.
                return (target != null) && (item != null)
                    ? (AchieveUtil.MakeAchieveItemHash(target.item.category, target.item.action, target.item.name)) == item.hash
                    : false;
            }
        }

        /// <summary>
        /// プレイヤーデータからの実績状況を取得する。.
        /// </summary>
        public int current
        {
            get
            {
                return AchieveControl.Instance.Get(itemId);
            }
        }

        /// <summary>
        /// 進捗アイテム(カテゴリ、アクション、対象名).
        /// </summary>
        public AchieveItem item
        {
            get
            {
                return AchieveItems.Instance[itemId];
            }
        }
    }
}
