/*
 * Keeps a UILabel on this object showing the localized text for a key, and refreshes it whenever
 * Localization raises onLocalize while the object is enabled.
 */
using UnityEngine;

namespace Qualetro
{
	[AddComponentMenu("NGUI/UI/Localize")]
	[RequireComponent(typeof(UnityEngine.MonoBehaviour))]
	[ExecuteInEditMode]
	public sealed class UILocalize2 : UnityEngine.MonoBehaviour
	{
		[SerializeField]
		private string key;
		private string keyValue;
		private string curValue;

		/// <summary>
		/// Shows the key's text unless it already shows it in the chosen language.
		/// </summary>
		private void OnEnable()
		{
			Localization.onLocalize += OnLocalize;
			// curValue holds the language last shown. It starts null, so the first enable always
			// localizes, and later enables skip the lookup if the language has not changed.
			if (curValue != LanguageSettings.Instance.language)
			{
				OnLocalize();
			}
		}

		private void OnDisable()
		{
			Localization.onLocalize -= OnLocalize;
		}

		private void OnLocalize()
		{
			keyValue = Localization.Get(key);
			curValue = Localization.language;
			UILabel label = GetComponent<UILabel>();
			if (label != null)
			{
				label.text = keyValue;
			}
		}
	}
}
