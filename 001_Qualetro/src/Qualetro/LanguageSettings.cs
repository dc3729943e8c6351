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

		public void SetLanguage(string language)
		{
			PlayerPrefs.SetString(PF_KEY_LANGUAGE, language);
			PlayerPrefs.Save();
			Localization.language = language;
		}
	}
}
