/*
 * Holds a float as its bit pattern XORed with a random mask, optionally mirrored to SafeData under
 * a key. Equal compares it within a tolerance set by SetPrecision.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Qualetro
{
    public sealed class SafeFloat
    {
        private int rnd;
        private int fake;
        private int tmp;
        private int precision;
        private int[] queue;
        private int queueIndex;
        private SafeData.SyncMode syncMode;
        private string key;

        public SafeFloat(float n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            Init(n, key, syncMode);
        }

        private void Init(float n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            this.key = key;
            this.syncMode = syncMode;
            precision = 3;
            if (key != null)
            {
                n = SafeData.Get(key, n, syncMode);
            }
            rnd = Random.Range(int.MinValue, int.MaxValue);
            // The float is stored through its bit pattern because XOR works only on integers; Calc
            // removes the mask and Get turns the bits back into a float.
            fake = BitConverter.SingleToInt32Bits(n) ^ rnd;
        }

        // Number of decimals that Equal compares.
        public void SetPrecision(int precision)
        {
            this.precision = precision;
        }

        public float Reset(float n)
        {
            // Every write draws a new mask, so the stored int changes even when the value does
            // not.
            rnd = Random.Range(int.MinValue, int.MaxValue);
            fake = BitConverter.SingleToInt32Bits(n) ^ rnd;
            if (key != null)
            {
                SafeData.Set(key, n, syncMode);
            }
            return n;
        }

        public float Get()
        {
            return BitConverter.Int32BitsToSingle(Calc());
        }

        public float Incr(float n)
        {
            return Reset(Get() + n);
        }

        public bool Equal(float n)
        {
            // With the default precision of 3 the tolerance is 0.001, so 2.0004 equals 2.0 but
            // 2.002 does not. A negative precision widens the tolerance, so -1 gives 10.
            return Math.Abs(Get() - n) < Math.Pow(10, -precision);
        }

        private int Calc()
        {
            return fake ^ rnd;
        }
    }

}
