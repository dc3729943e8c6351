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

        private void Init(int n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
        }

        public int Reset(int n)
        {
            return default(int);
        }

        public int Get()
        {
            return default(int);
        }

        public int Incr(int amount)
        {
            return default(int);
        }
    }

}
