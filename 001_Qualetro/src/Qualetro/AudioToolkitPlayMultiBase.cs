/*
 * Base for components that hold a serialized list of keyed audio entries. Awake calls PrepareTable
 * and then OnAwake, so subclasses can build their lookup before anything in OnAwake uses it. The
 * generic class turns the entries into a dictionary keyed by T and plays or stops an entry by key,
 * doing nothing for a key it lacks.
 */
namespace Qualetro
{
    public class AudioToolkitPlayMultiBase : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField]
        protected System.Collections.Generic.List<AudioToolkitItemEntry> items;

        private void Awake()
        {
            PrepareTable();
            OnAwake();
        }

        protected virtual void PrepareTable()
        {
        }

        protected virtual void OnAwake()
        {
        }
    }

    public class AudioToolkitPlayMultiBase<T> : Qualetro.AudioToolkitPlayMultiBase
    {
        protected System.Collections.Generic.Dictionary<T, Qualetro.AudioToolkitItemInfo> table;

        protected override void PrepareTable()
        {
            table = CreateTable(items);
        }

        public virtual Qualetro.AudioToolkitItemInfo GetInfo(T key)
        {
            Qualetro.AudioToolkitItemInfo info;
            return table.TryGetValue(key, out info) ? info : null;
        }

        public virtual void UpdateInfo(T key, Qualetro.AudioToolkitItemInfo info)
        {
            // Adds the key when it is missing, otherwise replaces its entry.
            table[key] = info;
        }

        public virtual void Play(T key)
        {
            var info = GetInfo(key);
            if (info != null) AudioToolkitUtil.Play(info);
        }

        public virtual void Stop(T key, float fadeOut = 0f)
        {
            var info = GetInfo(key);
            if (info != null) AudioToolkitUtil.Stop(info, fadeOut);
        }

        /// <summary>
        /// The entries' keys read as T: an enum by its member name, anything else by conversion.
        /// </summary>
        internal static T ToKey(string key)
        {
            // A name or value that doesn't parse throws, which fails the Awake that builds the
            // table; for an enum T the entry "Jump" maps to the member Jump, for an int T the
            // entry "3" becomes 3.
            return (T)(typeof(T).IsEnum ? System.Enum.Parse(typeof(T), key) : System.Convert.ChangeType(key, typeof(T)));
        }

        internal static System.Collections.Generic.Dictionary<T, Qualetro.AudioToolkitItemInfo> CreateTable(System.Collections.Generic.List<AudioToolkitItemEntry> items)
        {
            var table = new System.Collections.Generic.Dictionary<T, Qualetro.AudioToolkitItemInfo>();
            foreach (var item in items)
            {
                // Assigning through the indexer means a repeated key keeps the later entry instead
                // of throwing.
                table[ToKey(item.key)] = item.value;
            }

            return table;
        }
    }
}
