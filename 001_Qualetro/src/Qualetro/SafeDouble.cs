using UnityEngine;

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

        private void Init(double n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
        }

        public double Reset(double n)
        {
            return default(double);
        }

        public double Get()
        {
            return default(double);
        }

        public double Incr(double n)
        {
            return default(double);
        }

        public bool Equal(double n)
        {
            return default(bool);
        }
    }

}
