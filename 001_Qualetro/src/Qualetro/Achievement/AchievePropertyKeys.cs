namespace Qualetro.Achievement
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 実績カテゴリ、アクション、対象の管理.
    /// </summary>
    sealed public class AchievePropertyKeys : SingletonSO<AchievePropertyKeys>
    {
        /// <summary>
        /// 実績カテゴリと実績種別の定義構造体.
        /// </summary>
        [System.Serializable]
        public class CategoryKey
        {
            /// <summary>
            /// 実績種別.
            /// </summary>
            public AchievePropertyType type;

            /// <summary>
            /// 実績カテゴリ.
            /// </summary>
            public string category;
        }

        /// <summary>
        /// アクション名と実績カテゴリ一覧の定義構造体.
        /// </summary>
        [System.Serializable]
        public class ActionKey
        {
            /// <summary>
            /// 実績カテゴリ.
            /// </summary>
            public string[] categories;

            /// <summary>
            /// アクション名.
            /// </summary>
            public string action;
        }

        /// <summary>
        /// 名前と説明の定義構造体.
        /// </summary>
        [System.Serializable]
        public class NameKey
        {
            /// <summary>
            /// 名前.
            /// </summary>
            public string name;

            /// <summary>
            /// 説明.
            /// </summary>
            public string desc;
        }

        [SerializeField]
        List<CategoryKey> categories;

        [SerializeField]
        List<ActionKey> actions;

        [SerializeField]
        List<NameKey> names;

        /// <summary>
        /// 実績カテゴリが存在するかチェック。.
        /// </summary>
        /// <param name="category">
        /// カテゴリ.
        /// </param>
        /// <returns>
        /// 存在すればtrue.
        /// </returns>
        public bool IsExistsCategory(string category)
        {
            return categories.Exists(i => category == i.category);
        }

        /// <summary>
        /// アクションが存在するかチェック。.
        /// </summary>
        /// <param name="action">
        /// アクション名.
        /// </param>
        /// <returns>
        /// 存在すればtrue.
        /// </returns>
        public bool IsExistsAction(string action)
        {
            return actions.Exists(i => action == i.action);
        }

        /// <summary>
        /// 名前が存在するかチェック。.
        /// </summary>
        /// <param name="name">
        /// 名前.
        /// </param>
        /// <returns>
        /// 存在すればtrue.
        /// </returns>
        public bool IsExistsName(string name)
        {
            return names.Exists(i => name == i.name);
        }
    }
}
