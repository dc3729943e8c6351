/*
 * Holds a double as its two 32-bit halves, each XORed with the same random mask, so that neither
 * field contains the value as it is. Reset and Incr draw a new mask and, when a key is set, write
 * the value through SafeData.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Qualetro
{
    public sealed class SafeDouble
    {
        private int rnd;
        private int fake;
        private int tmp;
        private int p;
        private SafeData.SyncMode syncMode;
        private string key;

        public SafeDouble(double n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            Init(n, key, syncMode);
        }

        // p is the number of decimals that Equal compares; fake and tmp hold the low and high words.
        private void Init(double n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            this.key = key;
            this.syncMode = syncMode;
            p = 6;
            if (key != null)
            {
                n = SafeData.Get(key, n, syncMode);
            }
            Store(n);
        }

        public double Reset(double n)
        {
            Store(n);
            if (key != null)
            {
                SafeData.Set(key, n, syncMode);
            }
            return n;
        }

        public double Get()
        {
            // The low half is cast to uint so that it is not sign-extended. As a long, a low word
            // with its top bit set would fill the upper 32 bits with ones and overwrite the high
            // half in the OR.
            return BitConverter.Int64BitsToDouble(((long)(tmp ^ rnd) << 32) | (uint)(fake ^ rnd));
        }

        public double Incr(double n)
        {
            return Reset(Get() + n);
        }

        public bool Equal(double n)
        {
            // With p at 6 this accepts differences below 0.000001, so 1.0000004 equals 1.0 while
            // 1.00001 does not.
            return Math.Abs(Get() - n) < Math.Pow(10, -p);
        }

        private void Store(double n)
        {
            long bits = BitConverter.DoubleToInt64Bits(n);
            rnd = Random.Range(int.MinValue, int.MaxValue);
            fake = (int)bits ^ rnd;
            tmp = (int)(bits >> 32) ^ rnd;
        }
    }

}
