using UnityEngine;
using System.Numerics;

namespace Qualetro
{
    public static class SafeData
    {
        public static int Get(string key, int value, SafeData.SyncMode mode)
        {
            return default(int);
        }

        public static BigInteger Get(string key, BigInteger value, SafeData.SyncMode mode)
        {
            return default(BigInteger);
        }

        public static float Get(string key, float value, SafeData.SyncMode mode)
        {
            return default(float);
        }

        public static double Get(string key, double value, SafeData.SyncMode mode)
        {
            return default(double);
        }

        public static bool Get(string key, bool value, SafeData.SyncMode mode)
        {
            return default(bool);
        }

        public static string Get(string key, string value, SafeData.SyncMode mode)
        {
            return default(string);
        }

        public static void Set(string key, int value, SafeData.SyncMode mode)
        {
        }

        public static void Set(string key, BigInteger value, SafeData.SyncMode mode)
        {
        }

        public static void Set(string key, float value, SafeData.SyncMode mode)
        {
        }

        public static void Set(string key, double value, SafeData.SyncMode mode)
        {
        }

        public static void Set(string key, bool value, SafeData.SyncMode mode)
        {
        }

        public static void Set(string key, string value, SafeData.SyncMode mode)
        {
        }

        public enum SyncMode
        {
            None,
            Normal,
            Encrypt
        }
    }

}
