/*
 * Converts strings and ints to enum values and does bit-flag math by unboxing enums to int. Each
 * flag method therefore needs an enum whose underlying type is int; any other underlying type
 * makes the cast throw InvalidCastException. Results are new values that the caller must assign.
 */
#region

using System;

#endregion

namespace Qualetro
{
    public static class EnumExtension
    {
        public static T ConvertTo<T>(this string key) where T : struct, IComparable, IFormattable, IConvertible
        {
            // Parsing ignores case and throws ArgumentException for an unknown name.
            return (T) Enum.Parse(typeof(T), key, true);
        }

        public static T ConvertTo<T>(this int key) where T : struct, IComparable, IFormattable, IConvertible
        {
            return (T) Enum.ToObject(typeof(T), key);
        }

        public static bool HasFlag<T>(this T flags, T flag)
            where T : struct, IComparable, IFormattable, IConvertible
        {
            var valA = (int) (object) flags;
            var valB = (int) (object) flag;
            // True when any bit of flag is set: 0b0101 with 0b0011 gives true, and a zero flag
            // always gives false.
            return (valA & valB) != 0;
        }

        public static T SetFlag<T>(this T flags, T flag)
            where T : struct, IComparable, IFormattable, IConvertible
        {
            var valA = (int) (object) flags;
            var valB = (int) (object) flag;
            var val = valA | valB;
            return (T) (object) val;
        }

        public static T UnsetFlag<T>(this T flags, T flag)
            where T : struct, IComparable, IFormattable, IConvertible
        {
            var valA = (int) (object) flags;
            var valB = (int) (object) flag;
            // Clears flag's bits: 0b0111 with 0b0010 gives 0b0101.
            var val = valA & ~valB;
            return (T) (object) val;
        }

        public static T ToggleFlag<T>(this T flags, T flag)
            where T : struct, IComparable, IFormattable, IConvertible
        {
            var valA = (int) (object) flags;
            var valB = (int) (object) flag;
            var val = valA ^ valB;
            return (T) (object) val;
        }
    }
}
