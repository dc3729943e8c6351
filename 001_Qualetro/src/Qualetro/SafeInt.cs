/*
 * Holds an int XORed with a random mask and converts to and from a plain int implicitly. With a
 * key, it loads its starting value from SafeData and writes every Reset back.
 */
using UnityEngine;

namespace Qualetro
{
    public sealed class SafeInt
    {
        private int rnd;
        private int fake;
        private int tmp;
        private SafeData.SyncMode syncMode;
        private string key;

        public SafeInt(int n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            Init(n, key, syncMode);
        }

        public static implicit operator int(SafeInt n)
        {
            // Converting a null SafeInt throws a NullReferenceException, since Get is called on
            // it.
            return n.Get();
        }

        public static implicit operator SafeInt(int n)
        {
            // The new instance has no key, so an int assigned this way never reaches storage.
            return new SafeInt(n);
        }

        private void Init(int n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            this.key = key;
            this.syncMode = syncMode;
            if (key != null)
            {
                n = SafeData.Get(key, n, syncMode);
            }
            rnd = Random.Range(int.MinValue, int.MaxValue);
            // For example, n 5 with rnd 3 stores fake 6, and Get returns 6 ^ 3 = 5.
            fake = n ^ rnd;
        }

        public int Reset(int n)
        {
            rnd = Random.Range(int.MinValue, int.MaxValue);
            fake = n ^ rnd;
            if (key != null)
            {
                SafeData.Set(key, n, syncMode);
            }
            return n;
        }

        public int Get()
        {
            return fake ^ rnd;
        }

        public int Incr(int amount)
        {
            return Reset(Get() + amount);
        }
    }

}
