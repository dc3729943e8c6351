/*
 * Keeps a string only in the form returned by ConvertUtil.EncryptData and decrypts it on each Get.
 * With a key, it loads and saves the plain value through SafeData.
 */
using UnityEngine;

namespace Qualetro
{
    public sealed class SafeString
    {
        private string tmp;
        private SafeData.SyncMode syncMode;
        private string key;

        public SafeString(string n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            Init(n, key, syncMode);
        }

        private void Init(string n, string key = default(string), SafeData.SyncMode syncMode = SafeData.SyncMode.None)
        {
            this.key = key;
            this.syncMode = syncMode;
            if (key != null)
            {
                n = SafeData.Get(key, n, syncMode);
            }
            // A null value is kept as null without encryption, so Get returns null for it.
            tmp = n == null ? null : ConvertUtil.EncryptData(n);
        }

        public string Reset(string n)
        {
            tmp = n == null ? null : ConvertUtil.EncryptData(n);
            if (key != null)
            {
                SafeData.Set(key, n, syncMode);
            }
            // Returns the plain value it was given, not a value read back from storage.
            return n;
        }

        public string Get()
        {
            return tmp == null ? null : ConvertUtil.DecryptData(tmp);
        }
    }

}
