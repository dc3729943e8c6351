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

        private void Init(bool isTrue, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
        }

        public bool Reset(bool isTrue)
        {
            return default(bool);
        }

        public bool Get()
        {
            return default(bool);
        }

        public bool Toggle()
        {
            return default(bool);
        }
    }

}
