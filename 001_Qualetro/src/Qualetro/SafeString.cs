using UnityEngine;

namespace Qualetro
{
    public sealed class SafeString
    {
        private string tmp;
        private SafeData.SyncMode syncMode;
        private string key;

        private void Init(string n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
        }

        public string Reset(string n)
        {
            return default(string);
        }

        public string Get()
        {
            return default(string);
        }
    }

}
