/*
 * Holds a flag as the relation between two random ints rather than as a bool, and mirrors it to
 * storage through SafeData when given a key.
 */
using UnityEngine;

namespace Qualetro
{
    public sealed class SafeBool
    {
        private int rnd;
        private int fake;
        private bool tmp;
        private SafeData.SyncMode syncMode;
        private string key;

        public SafeBool(bool isTrue, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            Init(isTrue, key, syncMode);
        }

        private void Init(bool isTrue, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            this.key = key;
            this.syncMode = syncMode;
            if (key != null)
            {
                // A value already stored under key replaces the one passed in, which then serves
                // only as the default.
                isTrue = SafeData.Get(key, isTrue, syncMode);
            }
            rnd = Random.Range(int.MinValue, int.MaxValue);
            // True stores fake equal to rnd and false stores its bitwise complement, which can
            // never equal rnd. For example, rnd 7 gives fake 7 for true and -8 for false, and Get
            // compares the two.
            fake = isTrue ? rnd : ~rnd;
        }

        public bool Reset(bool isTrue)
        {
            rnd = Random.Range(int.MinValue, int.MaxValue);
            fake = isTrue ? rnd : ~rnd;
            if (key != null)
            {
                SafeData.Set(key, isTrue, syncMode);
            }
            return isTrue;
        }

        public bool Get()
        {
            return fake == rnd;
        }

        public bool Toggle()
        {
            return Reset(!Get());
        }
    }

}
