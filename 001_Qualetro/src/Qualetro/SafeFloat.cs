using UnityEngine;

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

        private void Init(float n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
        }

        public void SetPrecision(int precision)
        {
        }

        public float Reset(float n)
        {
            return default(float);
        }

        public float Get()
        {
            return default(float);
        }

        public float Incr(float n)
        {
            return default(float);
        }

        public bool Equal(float n)
        {
            return default(bool);
        }

        private int Calc()
        {
            return default(int);
        }
    }

}
