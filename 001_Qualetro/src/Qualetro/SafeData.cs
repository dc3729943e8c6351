/*
 * Reads and writes typed values in PlayerPrefs, either as plain entries under the key or as
 * encrypted strings under ENCRYPTED_PREFIX plus the key. When not encrypted, int, float and bool
 * use PlayerPrefs' own int and float slots, while BigInteger, double and string always go through
 * strings via GetText and SetText. Every Get takes a default that it returns when the entry is
 * missing or fails to parse, and every Set ends in Sync. Because the encrypted entry has its own
 * key, a value written in one mode is not found by a read in the other.
 */
using UnityEngine;
using System.Globalization;
using System.Numerics;

namespace Qualetro
{
    // None keeps the value in PlayerPrefs until they are saved, Normal saves at once,
    // Encrypt saves the value encrypted under ENCRYPTED_PREFIX + key.
    public static class SafeData
    {
        private const string ENCRYPTED_PREFIX = "Encrypted_";

        public static int Get(string key, int value, SafeData.SyncMode mode)
        {
            if (mode != SyncMode.Encrypt)
            {
                return PlayerPrefs.GetInt(key, value);
            }
            int result;
            // Numbers are written and parsed with the invariant culture, so a device locale that
            // uses a comma as the decimal separator cannot break parsing.
            return int.TryParse(GetEncrypted(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : value;
        }

        public static BigInteger Get(string key, BigInteger value, SafeData.SyncMode mode)
        {
            BigInteger result;
            // BigInteger has no PlayerPrefs slot, so both modes keep it as decimal text.
            return BigInteger.TryParse(GetText(key, mode), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : value;
        }

        public static float Get(string key, float value, SafeData.SyncMode mode)
        {
            if (mode != SyncMode.Encrypt)
            {
                return PlayerPrefs.GetFloat(key, value);
            }
            float result;
            return float.TryParse(GetEncrypted(key), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : value;
        }

        public static double Get(string key, double value, SafeData.SyncMode mode)
        {
            double result;
            return double.TryParse(GetText(key, mode), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : value;
        }

        public static bool Get(string key, bool value, SafeData.SyncMode mode)
        {
            if (mode != SyncMode.Encrypt)
            {
                // Plain bools are stored as 1 or 0, and any other stored int reads as false.
                return PlayerPrefs.GetInt(key, value ? 1 : 0) == 1;
            }
            bool result;
            // Encrypted bools are stored as "True" or "False", which bool.TryParse reads back.
            return bool.TryParse(GetEncrypted(key), out result) ? result : value;
        }

        public static string Get(string key, string value, SafeData.SyncMode mode)
        {
            return GetText(key, mode) ?? value;
        }

        public static void Set(string key, int value, SafeData.SyncMode mode)
        {
            if (mode == SyncMode.Encrypt)
            {
                SetText(key, value.ToString(CultureInfo.InvariantCulture), mode);
                return;
            }
            PlayerPrefs.SetInt(key, value);
            Sync(mode);
        }

        public static void Set(string key, BigInteger value, SafeData.SyncMode mode)
        {
            SetText(key, value.ToString(CultureInfo.InvariantCulture), mode);
        }

        public static void Set(string key, float value, SafeData.SyncMode mode)
        {
            if (mode == SyncMode.Encrypt)
            {
                SetText(key, value.ToString(CultureInfo.InvariantCulture), mode);
                return;
            }
            PlayerPrefs.SetFloat(key, value);
            Sync(mode);
        }

        public static void Set(string key, double value, SafeData.SyncMode mode)
        {
            // The "R" format writes enough digits for the text to parse back to the same double.
            SetText(key, value.ToString("R", CultureInfo.InvariantCulture), mode);
        }

        public static void Set(string key, bool value, SafeData.SyncMode mode)
        {
            if (mode == SyncMode.Encrypt)
            {
                SetText(key, value.ToString(), mode);
                return;
            }
            PlayerPrefs.SetInt(key, value ? 1 : 0);
            Sync(mode);
        }

        public static void Set(string key, string value, SafeData.SyncMode mode)
        {
            SetText(key, value, mode);
        }

        private static string GetText(string key, SyncMode mode)
        {
            // Passing null as the default makes a missing entry come back as null, which the
            // string Get then replaces with its own default.
            return mode == SyncMode.Encrypt ? GetEncrypted(key) : PlayerPrefs.GetString(key, null);
        }

        private static string GetEncrypted(string key)
        {
            string data = PlayerPrefs.GetString(ENCRYPTED_PREFIX + key, null);
            // A missing entry returns null before any decryption, so callers see it as absent and
            // fall back to their default.
            return data == null ? null : ConvertUtil.DecryptData(data);
        }

        private static void SetText(string key, string value, SyncMode mode)
        {
            if (mode == SyncMode.Encrypt)
            {
                PlayerPrefs.SetString(ENCRYPTED_PREFIX + key, ConvertUtil.EncryptData(value));
            }
            else
            {
                PlayerPrefs.SetString(key, value);
            }
            Sync(mode);
        }

        private static void Sync(SyncMode mode)
        {
            if (mode != SyncMode.None)
            {
                PlayerPrefs.Save();
            }
        }

        public enum SyncMode
        {
            None,
            Normal,
            Encrypt
        }
    }

}
