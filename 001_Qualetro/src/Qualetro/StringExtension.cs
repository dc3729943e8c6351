using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Qualetro
{
    public static class StringExtension
    {
        /// <summary>
        /// Parsed values are cached by exact string, up to 1024 entries per type, so strings that
        /// differ only in spacing get separate entries.
        /// </summary>
        static LRUCache<string, Vector3> vector3Lookup = new LRUCache<string, Vector3>(1024);
        static LRUCache<string, Vector2> vector2Lookup = new LRUCache<string, Vector2>(1024);
        static LRUCache<string, Quaternion> quaternionLookup = new LRUCache<string, Quaternion>(1024);

        /// <summary>
        /// Left the specified string and length.
        /// </summary>
        /// <returns>The left.</returns>
        /// <param name="str">String.</param>
        /// <param name="length">Length.</param>
        public static string Left (this string str, int length)
        {
            // A null or empty str, or a length of zero or less, gives an empty string. A length
            // past the end returns str whole.
            if (string.IsNullOrEmpty (str) || length <= 0) {
                return string.Empty;
            } else {
                if (str.Length >= length) {
                    return str.Substring (0, length);
                } else {
                    return str;
                }
            }
        }

        /// <summary>
        /// Right the specified string and length.
        /// </summary>
        /// <returns>The right.</returns>
        /// <param name="str">String.</param>
        /// <param name="length">Length.</param>
        public static string Right (this string str, int length)
        {
            if (string.IsNullOrEmpty (str) || length <= 0) {
                return string.Empty;
            } else {
                if (str.Length >= length) {
                    // Right("abcdef", 2) gives "ef".
                    return str.Substring (str.Length - length, length);
                } else {
                    return str;
                }
            }
        }

        public static string EnsureNotStartWith(this string str, string start) {
            // Strips every repeated leading copy, so "//a" with "/" gives "a". The null-or-empty
            // check matters because every string starts with "", which would loop forever.
            while (!string.IsNullOrEmpty(start) && str.StartsWith(start))
            {
                str = str.Substring(start.Length);
            }
            return str;
        }

        /// <summary>
        /// Whole numbers in invariant culture. Anything else, such as "1.5", gives 0.
        /// </summary>
        public static int ToInt(this string str)
        {
            int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
            return value;
        }

        /// <summary>
        /// "#RRGGBB" with the given alpha, or "#RRGGBBAA"; the '#' may be left out. Other forms
        /// throw FormatException.
        /// </summary>
        public static UnityEngine.Color HtmlToColor(this string str, float alpha)
        {
            string hex = str.TrimStart('#');
            uint v = Convert.ToUInt32(hex, 16);
            switch (hex.Length) {
                case 6:
                    return new Color((v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f, alpha);
                case 8:
                    return new Color((v >> 24) / 255f, (v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f);
            }
            throw new FormatException("Not an html colour: " + str);
        }

        /// <summary>
        /// The byte value of a character; ChangeByte puts a character of that value at index.
        /// </summary>
        public static byte GetByte (char c)
        {
            return (byte)c;
        }

        public static void ChangeByte (ref string str, byte value, int index)
        {
            char[] chars = str.ToCharArray ();
            chars [index] = (char)value;
            str = new string (chars);
        }

        /// <summary>
        /// Convert a string a Vector3.
        /// </summary>
        /// <param name="str">Text.</param>
        /// <returns>Vector3</returns>
        public static Vector3 ToVector3 (this string str)
        {
            if(vector3Lookup.Get(str, out Vector3 v))
                return v;
            string[] values = str.Split (Tools.COOR_SPIT);
            // Invariant culture, so the decimal mark is always '.'. Extra parts are ignored. Fewer
            // than three parts, or a part that fails to parse, throws.
            var vals = values.Select (s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            vector3Lookup.Set(str, new Vector3(vals[0], vals[1], vals[2]));
            // The result is read back from the cache after it is stored.
            return vector3Lookup.Get(str, out Vector3 v2) ? v2 : Vector3.zero;
        }

        public static Vector3 ToVector3 (this string str, Vector3 defaultValue)
        {
            // Only null or empty falls back to defaultValue. A whitespace string is still parsed
            // and throws.
            return string.IsNullOrEmpty (str) ? defaultValue : str.ToVector3 ();
        }

        /// <summary>
        /// Convert a string to Vector2
        /// </summary>
        /// <returns>Vector2.</returns>
        /// <param name="str">string</param>
        public static Vector2 ToVector2 (this string str)
        {
            
            if(vector2Lookup.Get(str, out Vector2 v))
                return v;
            
            string[] values = str.Split (Tools.COOR_SPIT);
            // Same rules as ToVector3, but two parts are needed.
            var vals = values.Select (s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            vector2Lookup.Set(str, new Vector2(vals[0], vals[1]));
            return vector2Lookup.Get(str, out Vector2 v2) ? v2 : Vector2.zero;
        }

        public static Vector2 ToVector2 (this string str, Vector2 defaultValue)
        {
            return string.IsNullOrEmpty (str) ? defaultValue : str.ToVector2 ();
        }

        /// <summary>
        /// Convert a string to Quaternion
        /// </summary>
        /// <returns>Quaternion.</returns>
        /// <param name="str">string</param>
        public static Quaternion ToQuaternion (this string str)
        {
            
            if(quaternionLookup.Get(str, out Quaternion v))
                return v;
            
            string[] values = str.Split (Tools.COOR_SPIT);
            var vals = values.Select (s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            // The three parts are Euler angles in degrees, in x, y, z order.
            quaternionLookup.Set(str, Quaternion.Euler(vals[0], vals[1], vals[2]));
            return quaternionLookup.Get(str, out Quaternion v2) ? v2 : Quaternion.identity;
        }

        /// <summary>
        /// Convert a string to float array
        /// </summary>
        /// <returns>The float array.</returns>
        /// <param name="str">String.</param>
        public static float[] ToFloatArray (this string str)
        {
            string[] values = str.Split (Tools.VALUE_SPIT);
            float[] value = new float[values.Length];
            for (int i = 0; i < values.Length; i++) {
                // Invariant culture, as the vector parsers. A part that fails to parse stays 0
                // instead of throwing.
                float.TryParse (values [i], NumberStyles.Float, CultureInfo.InvariantCulture, out value [i]);
            }
            return value;
        }

        public static int[] ToIntArray (this string str)
        {
            // Mathf.RoundToInt rounds halves to even, so "2.5" gives 2 and "3.5" gives 4.
            return str.ToFloatArray ().Select(v => Mathf.RoundToInt(v)).ToArray();
        }

        /// <summary>
        /// Converts a string such as rgb(...) or an html color code
        /// to a Color
        /// </summary>
        /// <returns>The color.</returns>
        /// <param name="color">Color string.</param>
        public static UnityEngine.Color ToColor (this string color)
        {
            // Case-insensitive. "rgba(" does not match this prefix and goes to HtmlToColor.
            if (color.ToLower ().StartsWith ("rgb(")) {
                return Tools.GetColorFromString (color);
            }
            return color.HtmlToColor (1.0f);
        }

    }


}
