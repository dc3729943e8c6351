using System;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// PlayerPrefs with dates: a date is kept as its ticks; an unset date (or one reset with an int)
	/// reads as DateTime.MinValue.
	/// </summary>
	public static class PlayerPrefsEnvelope
	{
		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key, 0);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		public static DateTime GetDateTime(string key)
		{
			long ticks;
			return long.TryParse(PlayerPrefs.GetString(key, ""), out ticks) ? new DateTime(ticks) : DateTime.MinValue;
		}

		public static void SetDateTime(string key, DateTime value)
		{
			PlayerPrefs.SetString(key, value.Ticks.ToString());
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
