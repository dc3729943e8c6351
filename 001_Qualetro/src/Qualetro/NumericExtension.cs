/*
 * Number helpers for float, int and BigInteger: tolerant comparison, several rounding rules, range
 * tests and linear remapping, invariant-culture text, short suffixed number strings and a modular
 * inverse. Both FormatNumber overloads pick a suffix from the exponents table through GetExponent.
 * The BigInteger overload scales the value with DivideAndReturnDouble, and the int overload scales
 * it with RoundTo.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Numerics;

namespace Qualetro
{
    public static class NumericExtension
    {
        /// <summary>
        /// One suffix per power of 1000, looked up at exp / 3.
        /// </summary>
        private static readonly string[] exponents = { "", "K", "M", "B", "T", "Q" };
        private const int doubleMaxScale = 308;
        private static readonly BigInteger bnDoublePrecision = BigInteger.Pow(10, 18);
        private static readonly BigInteger bnDoubleMaxValue = new BigInteger(double.MaxValue);
        private static readonly BigInteger bnDoubleMinValue = new BigInteger(double.MinValue);

        public static bool SafeEquals(this float a, float b, float threshold = 1e-3f)
        {
            // Two values also count as equal when both are smaller in size than threshold: 0.0004
            // and -0.0009 match with the default.
            return Mathf.Approximately(a, b) || (Mathf.Abs(a) < threshold && Mathf.Abs(b) < threshold);
        }

        /// <summary>
        /// Drops the fraction toward zero: 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        public static int ToInt(this float n)
        {
            return (int)n;
        }

        /// <summary>
        /// Rounds half away from zero: 2.5 gives 3 and -2.5 gives -3.
        /// </summary>
        public static int ToRound(this float n)
        {
            return (int)(Mathf.Abs(n) + 0.5f) * (int)Mathf.Sign(n);
        }

        /// <summary>
        /// Rounds to precision decimals: 1.235 with 2 gives 1.24.
        /// </summary>
        public static float ToDecUnit(this float n, int precision)
        {
            return (float)Math.Round(n, precision, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// An angle in degrees down to its quarter turn, after rounding to whole degrees: 135 gives
        /// 90 and 89.7 gives 90.
        /// </summary>
        public static float To90(this float n)
        {
            // Integer division truncates toward zero, so -135 gives -90.
            return (Mathf.RoundToInt(n) / 90) * 90;
        }

        public static bool IsZero(this float n)
        {
            return Mathf.Approximately(n, 0f);
        }

        // Invariant culture, so the decimal mark is always '.' and never clashes with a ',' separator.
        public static string ToStr(this float n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToStr(this int n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }

        // int extensions
        public static bool Between(this int n, int min, int max)
        {
            return n >= min && n <= max;
        }

        public static bool Between(this float n, float min, float max)
        {
            return n >= min && n <= max;
        }

        public static int MapRange(this int n, int min1, int max1, int min2, int max2)
        {
            // The product and quotient use int arithmetic, so the fraction is dropped before
            // RoundToInt: 1 mapped from 0..3 to 0..10 gives 3.
            return Mathf.RoundToInt((n - min1) * (max2 - min2) / (max1 - min1) + min2);
        }

        public static float MapRange(this float n, float min1, float max1, float min2, float max2)
        {
            return (n - min1) * (max2 - min2) / (max1 - min1) + min2;
        }

        // compare a float to another with a tolerance
        public static bool Tolerance(this float n, float other, float tolerance)
        {
            // The comparison is strict, so a difference exactly equal to tolerance gives false.
            return Math.Abs(n - other) < tolerance;
        }

        /// <summary>
        /// Format a large number to a human understandable short string 
        /// </summary>
        /// <param name="n"></param>
        public static string FormatNumber(this int n)
        {
            // RoundTo keeps whole units only: 1,234,567 gives "1M", 1,999,999 rounds to "2M", and
            // 999,999 gives "1000K". Negative values take the last branch and print in full.
            return n >= 1000000000 ? $"{RoundTo(n, 1000000000)}{GetExponent(9)}" : n >= 1000000 ? $"{RoundTo(n, 1000000)}{GetExponent(6)}" : n >= 1000 ? $"{RoundTo(n, 1000)}{GetExponent(3)}" : $"{n}{GetExponent(0)}";
        }

        public static string FormatNumber(this BigInteger n)
        {
            if (n.IsZero)
                return "0";

            string digits = BigInteger.Abs(n).ToString();
            // The largest multiple of 3 below the digit count: 1,234,567 has 7 digits and gives 6.
            int exp = (digits.Length - 1) / 3 * 3;
            if (exp == 0)
                return n.ToString();

            double value = n.DivideAndReturnDouble(BigInteger.Pow(10, exp));
            // Truncates to two decimals instead of rounding, so 1.234567 gives "1.23".
            string mantissa = (Math.Truncate(value * 100) / 100).ToString("0.##", CultureInfo.InvariantCulture);
            // From exp 18 the table runs out, so 10^20 prints as "100e18".
            return exp < exponents.Length * 3 ? $"{mantissa}{GetExponent(exp)}" : $"{mantissa}e{exp}";
        }

        private static int RoundTo(int n, int to)
        {
            return Mathf.RoundToInt((float)n / (float)to * 100f) / 100;
        }

        private static string GetExponent(int exp)
        {
            return NumericExtension.exponents[exp / 3];
        }

        public static double DivideAndReturnDouble(this BigInteger x, BigInteger y)
        {
            BigInteger remainder;
            BigInteger quotient = BigInteger.DivRem(x, y, out remainder);
            // Scaling the remainder by 10^18 keeps 18 decimal digits of the fraction: 7 over 2
            // gives quotient 3, fraction 5·10^17 and result 3.5.
            BigInteger fraction = remainder * bnDoublePrecision / y;
            return (double)quotient + (double)fraction / (double)bnDoublePrecision;
        }

        private static bool SafeCastToDouble(BigInteger value)
        {
            return value <= NumericExtension.bnDoubleMaxValue && value >= NumericExtension.bnDoubleMinValue;
        }

        public static int BitCount(this BigInteger T)
        {
            // ToByteArray is two's complement with a sign byte, so the count is a multiple of 8:
            // 255 needs two bytes and gives 16.
            return T.ToByteArray().Length * 8;
        }
            
        public static BigInteger ModInverse(this BigInteger T, BigInteger mod)
        {
            if (mod.IsOne)
                return BigInteger.Zero;

            // Brings T into the range 0..mod - 1 first, so negative values also work.
            BigInteger a = ((T % mod) + mod) % mod;
            BigInteger m = mod;
            var x = BigInteger.One;
            var y = BigInteger.Zero;
            // Extended Euclid: 3 mod 11 ends with x = 4, and 3 · 4 = 12 ≡ 1. T and mod must be
            // coprime for x to be an inverse.
            while (a > 1 && !m.IsZero)
            {
                BigInteger q = a / m;
                BigInteger t = m;
                m = a % m;
                a = t;
                t = y;
                y = x - q * y;
                x = t;
            }
            while (x.Sign < 0)
                x += mod;
            return x;
        }
            
    }
}
