using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	public class LanguageSettings : SingletonSO<LanguageSettings>
	{
		public const string PF_KEY_LANGUAGE = "_LANGUAGE";

		[SerializeField]
		private UIFont fontHeader;

		[SerializeField]
		private UIFont fontNormal;

		[SerializeField]
		private UIFont fontNumber;

		[SerializeField]
		private List<LanguageSetting> settings;

		public List<string> GetLanguages()
		{
			return settings.ConvertAll(setting => setting.language);
		}

		/// <summary>
		/// The chosen language, kept in PlayerPrefs.
		/// </summary>
		public string language
		{
			get { return PlayerPrefs.GetString(PF_KEY_LANGUAGE, DefineLanguages.EN); }
		}

		public void SetLanguage(string language)
		{
			PlayerPrefs.SetString(PF_KEY_LANGUAGE, language);
			PlayerPrefs.Save();
			Apply();
		}

		private void OnEnable()
		{
			Apply();
		}

		/// <summary>
		/// Has Localization2 read the language pack into NGUI's Localization and switches it to the
		/// chosen language.
		/// </summary>
		private void Apply()
		{
			Localization2.Instance.Load();
			Localization.language = language;
		}
	}
}
