/*
 * Stores a bool in PlayerPrefs as int 1 or 0; the pp argument is never read, and any stored value
 * except 1 reads as false.
 */
using UnityEngine;

namespace Qualetro
{
    public static class PlayerPrefsExtension
    {
        public static void SetBool(this PlayerPrefs pp, string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static bool GetBool(this PlayerPrefs pp, string key, bool defaultValue = false)
        {
            var v = PlayerPrefs.GetInt(key, defaultValue ? 1 : 0);
            return v == 1;
        }
    }


}
