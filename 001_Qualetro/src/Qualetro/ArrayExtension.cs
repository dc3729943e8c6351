/*
 * Adds list-style and statistics helpers to arrays and sequences. The methods that change content
 * (Add, Shuffle, Concat) return new arrays, except Fill, which overwrites in place. Random picks
 * come either from UnityEngine.Random or from a System.Random passed in; the latter repeats its
 * results for a given seed. The statistics chain runs from Mean to Variance to StdDev, and Median
 * sorts its own copy.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

#endregion

namespace Qualetro
{
    public static class ArrayExtension
    {
        /// <summary>
        /// Copies every element into an array one slot longer and puts item in the last slot, so
        /// each call costs O(n) and leaves the source untouched.
        /// </summary>
        public static T[] Add<T>(this T[] list, T item)
        {
            var ret = new T[list.Length + 1];
            for (var i = 0; i < list.Length; ++i) ret[i] = list[i];
            ret[list.Length] = item;
            return ret;
        }

        public static bool SimilarTo<T>(this IEnumerable<T> list1, IEnumerable<T> list2)
        {
            return Enumerable.SequenceEqual(list1, list2);
        }

        public static bool Contains(this IEnumerable list, object item)
        {
            // Uses the static object.Equals, so null elements and a null item compare without
            // throwing.
            var e = list.GetEnumerator();
            while (e.MoveNext()) if (Equals(e.Current, item)) return true;
            return false;
        }

        public static int IndexOf<T>(this T[] list, T item, int startIndex = 0, int count = -1)
        {
            for (var i = startIndex; i < list.Length; ++i)
            {
                // count caps how many elements are examined. With startIndex 0 and count 2, only
                // indices 0 and 1 are checked; count 0 checks none, and -1 means no cap.
                if (count != -1 && --count < 0) break;
                if (list[i].Equals(item)) return i;
            }

            return -1;
        }

        public static int LastIndexOf<T>(this T[] list, T item, int startIndex = 0, int count = -1)
        {
            // Scans from the last element down to startIndex, so count caps the elements taken
            // from the end, not from startIndex.
            for (var i = list.Length - 1; i >= startIndex; --i)
            {
                if (count != -1 && --count < 0) break;
                if (list[i].Equals(item)) return i;
            }

            return -1;
        }

        public static bool IsNullOrEmpty<T>(this T[] list)
        {
            return list == null || list.Length < 1;
        }

        public static bool Has<T>(this T[] list, T item)
        {
            for (var i = 0; i < list.Length; ++i)
            {
                if (item.Equals(list[i]))
                    return true;
            }

            return false;
        }

        public static T Get<T>(this T[] list, int index)
        {
            return list[index];
        }

        public static IEnumerable<T> Splice<T>(this IEnumerable<T> list, int offset, int count)
        {
            // Lazily drops count elements starting at offset: [a, b, c, d] with offset 1 and count
            // 2 yields [a, d]. The source is enumerated twice.
            return list.Take(offset).Concat(list.Skip(offset + count));
        }

        public static T Choice<T>(this T[] list)
        {
            // The int overload of Random.Range excludes its maximum, so any index from 0 to Length
            // - 1 can be chosen.
            return list[UnityEngine.Random.Range(0, list.Length)];
        }

        public static T[] Shuffle<T>(this T[] list)
        {
            var ret = (T[]) list.Clone();
            // Fisher–Yates on a clone: slot i swaps with a random slot from i to the end, possibly
            // itself, so every ordering is equally likely.
            for (var i = 0; i < ret.Length; ++i)
            {
                var temp = ret[i];
                var r = UnityEngine.Random.Range(i, ret.Length);
                ret[i] = ret[r];
                ret[r] = temp;
            }

            return ret;
        }

        public static T Choice<T>(this T[] list, Random rnd)
        {
            return list[rnd.Next(0, list.Length)];
        }

        public static T[] Shuffle<T>(this T[] list, Random rnd)
        {
            var ret = (T[]) list.Clone();
            for (var i = 0; i < ret.Length; ++i)
            {
                var temp = ret[i];
                // System.Random.Next also excludes its upper bound, matching the UnityEngine
                // overload above.
                var r = rnd.Next(i, ret.Length);
                ret[i] = ret[r];
                ret[r] = temp;
            }

            return ret;
        }

        /// <summary>
        ///     配列内の文字列の間に区切り文字を挿入して結合する
        /// </summary>
        /// <param name="separator">区切り文字列</param>
        /// <returns>連結された文字列</returns>
        public static string Join(this String[] list, string separator)
        {
            var sb = new StringBuilder();
            // Each element except the last is followed by separator, then the last is added alone:
            // ["a","b","c"] with "," gives "a,b,c", and an empty array appends nothing.
            for (var n = 0; n < list.Length - 1; n++)
            {
                sb.Append(list[n]);
                sb.Append(separator);
            }

            if (list.Length > 0) sb.Append(list[list.Length - 1]);
            return sb.ToString();
        }

        public static string Join(this Int32[] list, string separator)
        {
            var sb = new StringBuilder();
            for (var n = 0; n < list.Length - 1; n++)
            {
                sb.Append(list[n]);
                sb.Append(separator);
            }

            if (list.Length > 0) sb.Append(list[list.Length - 1]);
            return sb.ToString();
        }

        /// <summary>
        /// Floats are formatted by StringBuilder.Append with the current culture, so the decimal
        /// mark can differ by locale.
        /// </summary>
        public static string Join(this Single[] list, string separator)
        {
            var sb = new StringBuilder();
            for (var n = 0; n < list.Length - 1; n++)
            {
                sb.Append(list[n]);
                sb.Append(separator);
            }

            if (list.Length > 0) sb.Append(list[list.Length - 1]);
            return sb.ToString();
        }

        public static UnityEngine.GameObject[] Concat(this UnityEngine.GameObject[] list, UnityEngine.GameObject[] append)
        {
            var result = new UnityEngine.GameObject[list.Length + append.Length];
            list.CopyTo(result, 0);
            append.CopyTo(result, list.Length);
            return result;
        }

        public static void Fill(this int[] list, int item)
        {
            for (var i = 0; i < list.Length; ++i)
                list[i] = item;
        }

        public static void Fill(this float[] list, float item)
        {
            for (var i = 0; i < list.Length; ++i)
                list[i] = item;
        }

        public static void Fill(this string[] list, string item)
        {
            for (var i = 0; i < list.Length; ++i)
                list[i] = item;
        }

        public static float Mean(this float[] values)
        {
            var count = 0;
            var sum = 0.0f;
            foreach (var item in values)
            {
                sum += item;
                count++;
            }

            // Divides by the element count, so an empty array yields NaN (0 / 0 in float).
            return sum / count;
        }

        public static float Median(this float[] values)
        {
            if (values.Length == 0)
                return 0;
            // Sorts a clone so the caller's array keeps its order. An even count averages the
            // middle two, so [3, 1, 4, 2] gives (2 + 3) / 2 = 2.5.
            var sorted = (float[]) values.Clone();
            Array.Sort(sorted);
            int count = sorted.Length;
            if (count % 2 == 0)
                return (float) (sorted[count / 2 - 1] + sorted[count / 2]) / 2f;
            return sorted[count / 2];
        }

        public static float Variance(this float[] values, float mean)
        {
            var count = 0;
            var sum = 0.0f;
            foreach (var item in values)
            {
                sum += (float) Math.Pow(item - mean, 2);
                count++;
            }

            // Population variance, dividing by n rather than n - 1: [1, 3] with mean 2 gives (1 +
            // 1) / 2 = 1.
            return sum / count;
        }

        public static float Variance(this float[] values)
        {
            return values.Variance(values.Mean());
        }

        public static float StdDev(this float[] values)
        {
            float variance = values.Variance();
            // Square root of the population variance; [1, 3] gives 1.
            return (float) Math.Sqrt(variance);
        }

        public static float StdDev(this float[] values, float mean)
        {
            float variance = values.Variance(mean);
            return (float) Math.Sqrt(variance);
        }
    }
}
