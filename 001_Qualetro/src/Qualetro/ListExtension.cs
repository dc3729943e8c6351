/*
 * Extension helpers for lists: null-tolerant lookups, random picks, in-place shuffles, swapping,
 * element conversion, formatting, iteration and float statistics. Both Shuffle overloads run a
 * Fisher–Yates pass built on Swap, and the Choice overload without a generator uses
 * UnityEngine.Random. The statistics build on each other: Variance and StdDev compute the Mean
 * when none is passed, and Variance divides by the count minus one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Qualetro
{
    public static class ListExtension
    {
        public static bool IsNullOrEmpty<T>(this IList<T> list)
        {
            return list == null || list.Count == 0;
        }

        public static bool Has<T>(this IList<T> list, T item)
        {
            return !list.IsNullOrEmpty() && list.Contains(item);
        }

        public static T Get<T>(this IList<T> list, int index)
        {
            // An index at or past Count, or a null or empty list, gives default(T) instead of
            // throwing.
            return !list.IsNullOrEmpty() && list.Count > index ? list[index] : default(T);
        }

        /// <summary>
        /// Removes and returns count items starting at offset: [a, b, c, d].Splice(1, 2) returns
        /// [b, c] and leaves [a, d]. GetRange throws on a range outside the list before anything is
        /// removed.
        /// </summary>
        public static List<T> Splice<T>(this List<T> list, int offset, int count)
        {
            List<T> result = list.GetRange(offset, count);
            if (count > 0)
            {
                list.RemoveRange(offset, count);
            }
            return result;
        }

        public static T Choice<T>(this IList<T> list)
        {
            // The int overload of Random.Range excludes its upper bound, so the index stays within
            // 0 to Count - 1.
            return !list.IsNullOrEmpty() ? list[UnityEngine.Random.Range(0, list.Count)] : default(T);
        }

        public static IList<T> Shuffle<T>(this IList<T> list)
        {
            if (list.Count > 1)
            {
                System.Random rnd = new System.Random();
                // Walks from the last index down, swapping each slot with a random one at or below
                // it, so each position is drawn from the items not yet placed.
                for (int i = list.Count - 1; i >= 1; i--)
                {
                    int j = rnd.Next(i+1);
                    list.Swap(i, j);
                }
            }
            return list;
        }

        /// <summary>
        /// A null rnd falls back to UnityEngine.Random. A seeded rnd makes the picks repeatable. An
        /// empty list gives the default, as the other overload does.
        /// </summary>
        public static T Choice<T>(this IList<T> list, System.Random rnd)
        {
            return rnd == null || list.IsNullOrEmpty() ? Choice(list) : list[rnd.Next(0, list.Count)];
        }

        public static IList<T> Shuffle<T>(this IList<T> list, System.Random rnd)
        {
            // Unlike Choice, a null generator does not fall back to UnityEngine.Random here; the
            // list comes back unchanged.
            if (list.Count < 2 || rnd == null)
            {
                return list;
            }
            for (int i = list.Count - 1; i >= 1; i--)
            {
                int j = rnd.Next(i + 1);
                list.Swap(i, j);
            }
            return list;
        }

        public static void Swap<T>(this IList<T> list, int srcIndex, int dstIndex)
        {
            T v = list[srcIndex];
            list[srcIndex] = list[dstIndex];
            list[dstIndex] = v;
        }

        public static float[] ToFloatArray<T>(this IList<T> list)
        {
            // Convert throws for elements it cannot turn into a float, and it parses strings with
            // the current culture.
            return list.Select(v => Convert.ToSingle(v)).ToArray();
        }

        public static int[] ToIntArray<T>(this IList<T> list)
        {
            // Convert.ToInt32 rounds floating values half to even, so 2.5 gives 2 and 3.5 gives 4.
            return list.Select(v => Convert.ToInt32(v)).ToArray();
        }

        public static string[] ToStringArray<T>(this IList<T> list)
        {
            if (typeof(T) == typeof(string))
            {
                return list.Select(v => Convert.ToString(v)).ToArray();
            }

            return list.Select(v => Convert.ToString(v)).ToArray();
        }

        /// <summary>
        /// With format v =&gt; v.ToString() and join s =&gt; string.Join(", ", s), the list [1, 2,
        /// 3] gives "1, 2, 3".
        /// </summary>
        public static string FormatList<T>(this IList<T> list, Func<T, string> format, Func<IEnumerable<string>, string> join)
        {
            return join(list.Select(format));
        }

        public static void ForEach<T>(this IList<T> list, Action<T> action)
        {
            foreach (T t in list)
            {
                action(t);
            }
        }

        public static void ForEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            foreach (T t in list)
            {
                action(t);
            }
        }

        public static float Mean(this IList<float> values)
        {
            if (values == null || values.Count == 0)
            {
                return 0.0f;
            }
            return values.Sum() / values.Count;
        }

        public static float Median(this IList<float> values)
        {
            if (values == null || values.Count == 0)
            {
                return 0.0f;
            }
            var sorted = values.OrderBy(v => v).ToList();
            int midIndex = (sorted.Count - 1) / 2;
            // For [1, 2, 3, 4], midIndex is 1 and the count is even, so the result averages 2 and
            // 3 to 2.5; for [3, 1, 2] it is sorted[1], which is 2.
            return (sorted.Count % 2 == 0) ? sorted.Skip(midIndex).Take(2).Average() : sorted[midIndex];
        }

        public static float Variance(this IList<float> values, float mean)
        {
            if (values == null || values.Count == 0)
            {
                return 0.0f;
            }
            // Sample variance: for [2, 4, 6] with mean 4 the squares are 4, 0 and 4, which sum to
            // 8, and 8 over 2 gives 4. A single value gives 0 over 0, which is NaN.
            return values.Select((v) => Mathf.Pow(v - mean, 2)).Sum() / (values.Count - 1);
        }

        public static float Variance(this IList<float> values)
        {
            return values.Variance(values.Mean());
        }

        public static float StdDev(this IList<float> values)
        {
            return values.StdDev(values.Mean());
        }

        public static float StdDev(this IList<float> values, float mean)
        {
            if (values == null || values.Count == 0)
            {
                return 0.0f;
            }
            return Mathf.Sqrt(values.Variance(mean));
        }

        public static IList<T> Clone<T>(this IList<T> list) where T : ICloneable
        {
            // Builds a new list of clones; null elements become default(T) and the original list
            // is left as it was.
            return list.Select(v => v == null ? default(T) : (T)v.Clone()).ToList();
        }
    }
}
