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
	}
}
