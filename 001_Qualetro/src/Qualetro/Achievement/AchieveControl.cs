/*
 * Tracks achievement progress and unlock state on top of AchieveStore, keyed by hashes of
 * category, action and name strings. Init must run before the other methods: it copies the
 * unlocked ids from AchieveSettings. It also builds a lookup from exact and category-plus-action
 * hashes to the property hashes of still-locked achievements, which Incr uses to spread one event
 * over several items. Set and Incr write progress into AchieveStore and return arrays of ids,
 * optionally led by ids that GetNewUnlockedAchieveIds reports. Flush walks stored and unlocked
 * keys, syncs each item's last seen value, records completed achievements, prunes the available
 * hashes and persists the store.
 */
namespace Qualetro.Achievement
{
    using UnityEngine;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 実績の進捗やアンロック状態を管理するコンポーネント.
    /// </summary>
    sealed public class AchieveControl : SingletonMB<AchieveControl>
    {
        /// <summary>
        /// Achievement ids counted as unlocked, seeded by Init and extended by Flush, which adds an
        /// id only when it is not already present.
        /// </summary>
        List<int> unlockedAchieveIds;
        /// <summary>
        /// Maps a query hash, either the full category+action+name hash or the category+action hash
        /// with an empty name, to the full property hashes registered under it; only achievements
        /// locked at Init are entered, and nothing removes entries afterwards.
        /// </summary>
        Dictionary<int, int[]> availableHasheLookup;
        /// <summary>
        /// Full property hashes of achievements locked at Init, in settings order; Flush removes
        /// entries whose item's id appears in unlockedAchieveIds.
        /// </summary>
        List<int> availableHashes;

        /// <summary>
        /// 進捗管理を初期化する。.
        /// </summary>
        public void Init()
        {
            // All three collections are recreated, so a second Init discards earlier state instead
            // of merging into it.
            unlockedAchieveIds = new List<int>();
            availableHasheLookup = new Dictionary<int, int[]>();
            availableHashes = new List<int>();

            var items = AchieveItems.Instance;
            var settings = AchieveSettings.Instance;

            // isUnlocked reads progress through AchieveControl.Instance.Get and so through
            // AchieveStore, which therefore has to be loaded before Init.
            var ids = settings.GetUnlockedAchieveIds();

            // アンロック済みの実績IDをリストへ
            unlockedAchieveIds.AddRange(ids);

            // 実績アイテムからテーブルを生成
            foreach (var setting in settings.ids)
            {
                // Checked once per achievement; the properties of unlocked ones are still hashed
                // but then skipped below.
                var isUnlocked = unlockedAchieveIds.Contains(setting);
                var row = settings[setting];

                foreach (var property in row.relatedProperties)
                {
                    var hash = AchieveUtil.MakeAchieveItemHash(
                        property.item.category,
                        property.item.action,
                        property.item.name
                    );

                    // Unlocked achievements add nothing to availableHashes or the lookup, so Incr
                    // can reach them only through its direct fallback.
                    if (isUnlocked)
                    {
                        continue;
                    }

                    // 未アンロック済みの場合は検索用リストへ
                    availableHashes.Add(hash);

                    // 検索用テーブル
                    var category = property.item.category;
                    var action = property.item.action;
                    var name = property.item.name;

                    // 検索用ハッシュの算出
                    int combi1 = AchieveUtil.MakeAchieveItemHash(category, action, name);
                    // combi2 uses an empty name, so a query whose name is empty (or null, which
                    // string.Concat also treats as empty) finds every locked property of that
                    // category and action. Example: properties (A,B,x) and (A,B,y) give
                    // lookup[hash(A,B,x)] = [hash(A,B,x)], lookup[hash(A,B,y)] = [hash(A,B,y)] and
                    // lookup[hash(A,B,"")] = [hash(A,B,x), hash(A,B,y)].
                    int combi2 = AchieveUtil.MakeAchieveItemHash(category, action, string.Empty);

                    int[] buf;

                    // Arrays grow by copying into a one-longer array that replaces the stored one,
                    // so a triple registered twice appears twice in its array.
                    if (availableHasheLookup.TryGetValue(combi1, out buf))
                    {
                        int[] tmp = new int[buf.Length + 1];
                        buf.CopyTo(tmp, 0);
                        tmp[tmp.Length - 1] = combi1;
                        buf = tmp;
                    }
                    else
                    {
                        buf = new int[1];
                        buf[0] = combi1;
                    }

                    // テーブルへ登録
                    availableHasheLookup[combi1] = buf;

                    // The category+action bucket collects combi1, the full hash, so callers always
                    // get concrete property hashes back.
                    if (availableHasheLookup.TryGetValue(combi2, out buf))
                    {
                        int[] tmp = new int[buf.Length + 1];
                        buf.CopyTo(tmp, 0);
                        tmp[tmp.Length - 1] = combi1;
                        buf = tmp;
                    }
                    else
                    {
                        buf = new int[1];
                        buf[0] = combi1;
                    }

                    availableHasheLookup[combi2] = buf;
                }
            }
        }

        /// <summary>
        /// 実績進捗をプレイヤーデータへ反映する。.
        /// </summary>
        public void Flush()
        {
            var items = AchieveItems.Instance;
            var settings = AchieveSettings.Instance;

            // ・プレイヤーデータ適用済みの進捗
            // ・アンロック済み実績のアイテム検索IDを取得
            var bKeys = unlockedAchieveIds.SelectMany(c => settings[c].relatedProperties.Select(p => p.hash));
            var keys = AchieveStore.Store.Keys;

            // Union drops duplicate hashes, so each key is handled once. Copying into the Stack
            // before the loop matters because AchieveStore.Set inside the loop writes to the same
            // dictionary whose Keys feed this sequence.
            var bufKeys = new Stack<int>(
                System.Linq.Enumerable.Union(keys, bKeys)
            );

            while (bufKeys.Count > 0)
            {
                // プレイヤーデータから進捗を取得
                var key = bufKeys.Pop();

                // 進捗データから検索
                var progress = items.GetByHash(key);

                // Hashes with no matching AchieveItem, such as keys in saved data that no item
                // uses, are skipped and left in the store as they are.
                if (progress == null)
                {
                    continue;
                }

                // プレイヤーデータと進捗データを同期
                var lastProgress = progress._lastValue;
                var beforeProgress = AchieveStore.Get(key);
                // shouldNotify is true when the stored value equals the item's _lastValue, meaning
                // nothing changed since the last sync. A hash from an unlocked achievement that
                // was never stored reads as 0; if _lastValue is also 0, it is written as 0, which
                // creates the entry.
                var shouldNotify = 0 == (beforeProgress - lastProgress);

                if (shouldNotify)
                {
                    AchieveStore.Set(key, beforeProgress);
                }
                else
                {
                    progress._lastValue = beforeProgress;
                }

                // This runs after both branches, so after each key the item's _lastValue equals
                // the stored progress.
                progress._lastValue = beforeProgress;

                // One property's stored value is compared with the achievement's total, the sum of
                // all its targets: targets 3 and 5 give 8, so a single stored 8 or more counts.
                // progress.id must also be a settings id, or the dictionary lookup throws.
                if (beforeProgress >= settings[progress.id].total)
                {
                    if (false == unlockedAchieveIds.Contains(progress.id))
                    {
                        unlockedAchieveIds.Add(progress.id);
                    }

                    // 利用可能なハッシュを更新
                    for (int i= availableHashes.Count - 1; 0 <= i; --i)
                    {
                        var h = availableHashes[i];
                        var setting = AchieveItems.Instance.GetByHash(h);

                        if (unlockedAchieveIds.Contains(setting.id))
                        {
                            availableHashes.RemoveAt(i);
                        }
                    }
                }
            }

            // The whole store goes to player data once, after every key is synced; if an exception
            // ends the loop, nothing is saved.
            AchieveStore.Flush();
        }

        /// <summary>
        /// 実績達成状況を初期化する。.
        /// </summary>
        public void Clear()
        {
            // Only unlock ids and stored progress are cleared; availableHashes, the lookup and the
            // items' _lastValue keep their state until Init runs again, and the cleared store
            // reaches player data only through a later flush.
            unlockedAchieveIds.Clear();

            AchieveStore.Clear();
        }

        /// <summary>
        /// 利用可能なプロパティ設定のハッシュ一覧を検索する。.
        /// </summary>
        public int[] GetAvailableHashes(string category, string action, string name)
        {
            var hash = AchieveUtil.MakeAchieveItemHash(category, action, name);
            // Returns the stored array itself, or null when the hash was never registered; an
            // empty name yields every locked property hash of that category and action.
            return availableHasheLookup.ContainsKey(hash) ? availableHasheLookup[hash] : null;
        }

        /// <summary>
        /// 実績達成状況を取得する.
        /// </summary>
        /// <param name="itemId">
        /// アイテムID.
        /// </param>
        /// <returns>
        /// 実績の進捗.
        /// </returns>
        public int Get(int itemId)
        {
            var setting = AchieveSettings.Instance[itemId];
            var properties = setting.relatedProperties;

            // Progress is the largest stored value among the properties, not their sum, with
            // missing hashes read as 0: stored 2 and 7 give 7. An achievement with no properties
            // makes Max throw.
            return properties
            .Select(c => AchieveStore.Get(c.hash))
            .Max();
        }

        /// <summary>
        /// 実績の進捗を取得する。.
        /// </summary>
        /// <param name="category">
        /// 実績カテゴリ.
        /// </param>
        /// <param name="action">
        /// アクション.
        /// </param>
        /// <param name="name">
        /// 対象名.
        /// </param>
        /// <param name="matchAll">
        /// 実績カテゴリ、アクション、対象が完全一致した場合はtrue.
        /// </param>
        /// <returns>
        /// 実績の進捗.
        /// </returns>
        public int Get(string category, string action, string name, bool matchAll = false)
        {
            var hash = AchieveUtil.MakeAchieveItemHash(category, action, name);
            // With matchAll the computed hash is used directly; otherwise it goes through the
            // matching AchieveItem and falls back to the computed hash when no item matches.
            // AchieveStore returns 0 for an unknown hash.
            var keyHash = matchAll
                ? hash
                : AchieveItems.Instance.GetByHash(hash)?.hash ?? hash;

            return AchieveStore.Get(keyHash);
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
        public int GetByHash(int hash)
        {
            var items = AchieveItems.Instance;
            AchieveItem item = items.GetByHash(hash);

            if (null == item)
            {
                // -1 marks an unknown item so it differs from a stored 0; Set and Incr compare
                // against or add to this value.
                return -1;
            }

            return AchieveStore.Get(item.hash);
        }

        /// <summary>
        /// 実績状況を上書きする.
        /// </summary>
        /// <param name="category">
        /// 実績カテゴリ.
        /// </param>
        /// <param name="action">
        /// アクション.
        /// </param>
        /// <param name="name">
        /// 対象名.
        /// </param>
        /// <param name="matchAll">
        /// 実績カテゴリ、アクション、対象が完全一致した場合はtrue.
        /// </param>
        /// <param name="progress">
        /// 進捗状況.
        /// </param>
        /// <param name="checkUnlock">
        /// 未解除実績があった場合はtrue.
        /// </param>
        /// <returns>
        /// 達成状況IDの配列.
        /// </returns>
        public int[] Set(string category, string action, string name, bool matchAll = false, int progress = 0, bool checkUnlock = false)
        {
            // Flattens every property of every achievement, including inactive properties and
            // those of unlocked achievements.
            var properties = AchieveSettings.Instance.ids
                .SelectMany(id => AchieveSettings.Instance[id].relatedProperties)
                .ToArray();

            // A null category matches everything, and the action and name filters run only when
            // category is non-null, so with a null category action and name do not filter.
            var items = null == category
                ? properties
                : properties
                .Where(c => c.item.category == category).ToArray()
                ;

            if (null != category && null != action)
            {
                items = items.Where(c => c.item.action == action).ToArray();
            }

            if (null != category && null != name)
            {
                items = items.Where(c => c.item.name == name).ToArray();
            }

            // These ids are computed before this call writes anything, so they reflect totals
            // reached earlier.
            int[] rs = checkUnlock ? GetNewUnlockedAchieveIds() : new int[0];

            foreach (var item in items)
            {
                // With matchAll every filtered property writes to the one hash of the given triple
                // instead of its own.
                var hash = matchAll ? AchieveUtil.MakeAchieveItemHash(category, action, name) : item.hash;
                var current = GetByHash(hash);

                // Progress only rises. With current 5, progress 3 changes nothing and adds no id;
                // progress 8 stores 8 and appends the itemId once.
                if (current < progress)
                {
                    if (false == rs.Contains(item.itemId))
                    {
                        System.Array.Resize(ref rs, rs.Length + 1);
                        rs[rs.Length - 1] = item.itemId;
                    }

                    current = AchieveStore.Set(hash, progress);
                }
            }

            return rs;
        }

        /// <summary>
        /// 実績状況を上書きする.
        /// </summary>
        /// <param name="itemId">
        /// 実績アイテムID.
        /// </param>
        /// <param name="progress">
        /// 進捗状況.
        /// </param>
        /// <param name="checkUnlock">
        /// 未達成実績があった場合はtrue.
        /// </param>
        /// <returns>
        /// 達成状況IDの配列.
        /// </returns>
        public int[] Set(int itemId, int progress = 0, bool checkUnlock = false)
        {
            var settings = AchieveSettings.Instance;
            // Here itemId indexes AchieveSettings, so it is an achievement id.
            var properties = settings[itemId].relatedProperties;
            var rs = checkUnlock ? GetNewUnlockedAchieveIds() : new int[0];

            foreach (var property in properties)
            {
                // isActive is false when the property's AchieveItem is missing or when its stored
                // hash differs from one rebuilt from its category, action and name.
                if (false == property.isActive)
                {
                    continue;
                }

                var current = GetByHash(property.hash);

                // Same raise-only rule as the string overload; the achievement id is added at most
                // once.
                if (current < progress)
                {
                    if (false == rs.Contains(itemId))
                    {
                        System.Array.Resize(ref rs, rs.Length + 1);
                        rs[rs.Length - 1] = itemId;
                    }

                    AchieveStore.Set(property.hash, progress);
                }
            }

            return rs;
        }

        /// <summary>
        /// 実績状況を加算する.
        /// </summary>
        /// <param name="category">
        /// 実績カテゴリ.
        /// </param>
        /// <param name="action">
        /// アクション.
        /// </param>
        /// <param name="name">
        /// 対象名.
        /// </param>
        /// <param name="matchAll">
        /// 実績カテゴリ、アクション、対象が完全一致した場合はtrue.
        /// </param>
        /// <param name="amount">
        /// 加算量.
        /// </param>
        /// <param name="checkUnlock">
        /// 未達成実績があった場合はtrue.
        /// </param>
        /// <returns>
        /// 達成状況IDの配列.
        /// </returns>
        public int[] Incr(string category, string action, string name, bool matchAll = false, int amount = 0, bool checkUnlock = false)
        {
            // The key is the exact triple hash; with an empty name it hits the category+action
            // bucket built by Init.
            var matchedHashes = availableHasheLookup.ContainsKey(AchieveUtil.MakeAchieveItemHash(category, action, name))
                ? availableHasheLookup[AchieveUtil.MakeAchieveItemHash(category, action, name)]
                : null;

            // Without a lookup entry the method falls back to the single AchieveItem whose hash
            // equals the triple hash, or to none. With an entry it takes only hashes still in
            // availableHashes, so properties pruned by Flush drop out.
            var items = (null == matchedHashes)
                ? new[] { AchieveItems.Instance.GetByHash(AchieveUtil.MakeAchieveItemHash(category, action, name)) }.Where(c => null != c)
                : availableHashes.Where(h => matchedHashes.Contains(h)).Select(h => AchieveItems.Instance.GetByHash(h));

            int[] rs = checkUnlock ? GetNewUnlockedAchieveIds() : new int[0];

            foreach (var item in items)
            {
                var hash = matchAll ? AchieveUtil.MakeAchieveItemHash(category, action, name) : item.hash;
                var current = GetByHash(hash);

                // Unlike Set, every matched item's id is returned whether or not the store
                // changes, even with amount 0.
                if (!rs.Contains(item.id))
                {
                    System.Array.Resize(ref rs, rs.Length + 1);
                    rs[rs.Length - 1] = item.id;
                }

                // Writes current+amount with no cap. With matchAll all items add onto the one
                // triple hash, so two matches with amount 1 raise it by 2.
                AchieveStore.Set(hash, current + amount);
            }

            return rs;
        }

        /// <summary>
        /// 実績状況を加算する.
        /// </summary>
        /// <param name="itemId">
        /// 実績アイテムID.
        /// </param>
        /// <param name="amount">
        /// 加算量.
        /// </param>
        /// <param name="checkUnlock">
        /// 未達成実績があった場合はtrue.
        /// </param>
        /// <returns>
        /// 達成状況IDの配列.
        /// </returns>
        public int[] Incr(int itemId, int amount = 0, bool checkUnlock = false)
        {
            var settings = AchieveSettings.Instance;
            var properties = settings[itemId].relatedProperties;
            // Leading ids come from totals reached before this call's increments.
            var rs = checkUnlock ? GetNewUnlockedAchieveIds() : new int[0];

            foreach (var property in properties)
            {
                if (false == property.isActive)
                {
                    continue;
                }

                var current = GetByHash(property.hash);

                if (!rs.Contains(itemId))
                {
                    System.Array.Resize(ref rs, rs.Length + 1);
                    rs[rs.Length - 1] = itemId;
                }

                // Each active property is incremented unconditionally, and the achievement id is
                // added once even when amount is 0.
                AchieveStore.Set(property.hash, current + amount);
            }

            return rs;
        }

        /// <summary>
        /// 新規に達成した実績IDの配列を返す。.
        /// </summary>
        /// <returns>
        /// 新規に達成した実績ID配列.
        /// </returns>
        public int[] GetNewUnlockedAchieveIds()
        {
            var settings = AchieveSettings.Instance;

            // Reached means Get(c), the largest stored property value, is at least total, the sum
            // of targets. With targets 3 and 5, stored 8 and 0 counts; 7 and 7 does not.
            var current = settings.ids.Where(c => 0 <= Get(c) - settings[c].total);

            // Only ids that Flush has not recorded are returned, so the same id keeps appearing
            // until a Flush adds it.
            return current
            .Where(c => !unlockedAchieveIds.Contains(c))
            .ToArray();
        }

        /// <summary>
        /// 報酬IDを取得する。.
        /// </summary>
        /// <param name="id">
        /// 実績ID.
        /// </param>
        /// <returns>
        /// 報酬ID.
        /// </returns>
        public int GetReward(int id)
        {
            var settings = AchieveSettings.Instance;
            var reward = settings[id].rewardId;
            // Reads one hash, that of the AchieveItem whose id equals the achievement id, rather
            // than the maximum over properties used by Get(int); -1 means not reached.
            var achieved = 0 <= GetByHash(AchieveItems.Instance[id].hash) - AchieveSettings.Instance[id].total;

            if (achieved)
            {
                return settings[id].rewardId;
            }

            return -1;
        }
    }
}
