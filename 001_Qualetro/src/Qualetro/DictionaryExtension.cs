/*
 * Null-tolerant and default-returning Dictionary lookups. IsNullOrEmpty works on a null reference
 * because an extension method is a static call, and Get returns defaultValue when the key is
 * absent.
 */
#region

using System.Collections.Generic;

#endregion

namespace Qualetro
{
    public static class DictionaryExtension
    {
        public static bool IsNullOrEmpty<T1, T2>(this Dictionary<T1, T2> dict)
        {
            return dict == null || dict.Count < 1;
        }

        public static bool Has<T1, T2>(this Dictionary<T1, T2> dict, T1 key)
        {
            return dict.ContainsKey(key);
        }

        public static T2 Get<T1, T2>(this Dictionary<T1, T2> dict, T1 key, T2 defaultValue)
        {
            return dict.Has(key) ? dict[key] : defaultValue;
        }
    }
}
