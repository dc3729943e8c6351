/*
 * Makes a button that switches the game to its configured language. Start labels the button with
 * that language's localized name. A click saves and applies the language, then calls the callback
 * given to Init.
 */
using System;

namespace Qualetro
{
	public sealed class LanguageSelector : UnityEngine.MonoBehaviour
	{
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		private UIButton btn;
		[UnityEngine.SerializeField]
		private UILabel lbl;
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		private string language;
		private Action<string> onClick;

		public void Init(Action<string> onClick)
		{
			this.onClick = onClick;
		}

		private void Start()
		{
			lbl.text = Localization.Get(language);
			EventDelegate.Add(btn.onClick, OnClick);
		}

		private void OnClick()
		{
			// The language is saved and applied first, so the Init callback already sees it in
			// effect.
			LanguageSettings.Instance.SetLanguage(language);
			if (onClick != null)
			{
				onClick(language);
			}
		}
	}
}
