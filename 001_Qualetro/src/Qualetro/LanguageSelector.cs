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
	}
}
