namespace Qualetro.Achievement
{
    using System.Collections.Generic;
    using System.Numerics;
    using UnityEngine;

    /// <summary>
    /// 実績達成状況の検索キー、状況セットのストレージ.
    /// </summary>
    static public class AchieveStore
    {
        public const string ACHIEVE_STORE = "_ACHIEVE_STORE";

        static Dictionary<int, SafeInt> store;

        /// <summary>
        /// プレイヤーデータを初期化する。.
        /// </summary>
        static public void Init()
        {
            Load();
        }

        /// <summary>
        /// 実績達成状況を読み込む.
        /// </summary>
        static public void Load()
        {
            store = PlayerData.Get<Dictionary<int, SafeInt>>(ACHIEVE_STORE, null);

            if (null == store)
            {
                store = new Dictionary<int, SafeInt>();
            }

            Flush();
        }

        /// <summary>
        /// 実績達成状況をプレイヤーデータへ保存する。.
        /// </summary>
        static public void Flush()
        {
            PlayerData.Set(ACHIEVE_STORE, store);
        }

        /// <summary>
        /// 実績達成状況を初期化する。.
        /// </summary>
        static public void Clear()
        {
            store.Clear();
        }

        /// <summary>
        /// 実績達成状況の存在をチェックする.
        /// </summary>
        /// <param name="hash">
        /// ハッシュ値.
        /// </param>
        /// <returns>
        /// 存在する場合はtrue.
        /// </returns>
        static public bool Has(int hash)
        {
            return store.ContainsKey(hash);
        }

        /// <summary>
        /// プレイヤーデータで管理する状況状態へのアクセサ.
        /// </summary>
        static public Dictionary<int, SafeInt> Store
        {
            get
            {
                return store;
            }
        }

        /// <summary>
        /// ハッシュ値から実績状況を取得する。.
        /// </summary>
        /// <param name="hash">
        /// ハッシュ値.
        /// </param>
        /// <returns>
        /// 実績の進捗.
        /// </returns>
        static public int Get(int hash)
        {
            return Has(hash) ? (int)store[hash] : 0;
        }

        /// <summary>
        /// ハッシュ値から実績状況を更新する。.
        /// </summary>
        /// <param name="hash">
        /// ハッシュ値.
        /// </param>
        /// <param name="progress">
        /// 進捗.
        /// </param>
        /// <returns>
        /// 更新した実績の進捗.
        /// </returns>
        static public int Set(int hash, int progress)
        {
            return store[hash] = progress;
        }

        /// <summary>
        /// ハッシュ値から実績状況を加算更新する。.
        /// </summary>
        /// <param name="hash">
        /// ハッシュ値.
        /// </param>
        /// <param name="amount">
        /// 加算量.
        /// </param>
        /// <returns>
        /// 進捗値.
        /// </returns>
        static public int Incr(int hash, int amount)
        {
            var current = Has(hash) ? Get(hash) : 0;
            return Set(hash, current + amount);
        }
    }
}
