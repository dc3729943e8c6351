namespace Qualetro.Achievement
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    /// <summary>
    /// 進捗状況の設定を管理する.
    /// </summary>
    sealed public class AchieveItems : SingletonSO<AchieveItems>
    {
        [SerializeField]
        List<AchieveItem> items;

        /// <summary>
        /// 進捗IDの存在チェック.
        /// </summary>
        /// <param name="itemId">
        /// 進捗ID.
        /// </param>
        /// <returns>
        /// 存在する場合はtrue.
        /// </returns>
        public bool IsExists(int itemId)
        {
            return items.Exists(i => itemId == i.id);
        }

        /// <summary>
        /// ハッシュの存在チェック.
        /// </summary>
        /// <param name="hash">
        /// ハッシュ.
        /// </param>
        /// <returns>
        /// 存在する場合はtrue.
        /// </returns>
        public bool IsExistsHash(int hash)
        {
            return items.Exists(i => hash == i.hash);
        }

        /// <summary>
        /// プロパティを検索する。.
        /// </summary>
        /// <param name="itemId">
        /// 進捗ID.
        /// </param>
        /// <returns>
        /// 検索したプロパティ.
        /// 見つからなければnull.
        /// </returns>
        public AchieveItem Get(int itemId)
        {
            return items.FirstOrDefault(i => itemId == i.id);
        }

        /// <summary>
        /// ハッシュにマッチしたプロパティを検索する。.
        /// </summary>
        /// <param name="hash">
        /// ハッシュ.
        /// </param>
        /// <returns>
        /// 検索したプロパティ
        /// </returns>
        public AchieveItem GetByHash(int hash)
        {
            return items.FirstOrDefault(i => hash == i.hash);
        }

        /// <summary>
        /// プロパティを検索する。.
        /// </summary>
        /// <param name="itemId">
        /// 進捗ID.
        /// </param>
        /// <returns>
        /// 検索したプロパティ.
        /// </returns>
        public AchieveItem this[int itemId]
        {
            get { return Get(itemId); }
        }
    }
}
