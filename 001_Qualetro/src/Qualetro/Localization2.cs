using UnityEngine;

namespace Qualetro
{
	public sealed class Localization2 : SingletonSO<Localization2>
	{
		private static Localization.LoadFunction loadFunction;

		[SerializeField]
		private string languagePackFilepath;

		[UnityEngine.Space]
		[SerializeField]
		private string sheedId;

		[SerializeField]
		private string workSheetName;

		[SerializeField]
		private string sheetDownloadFilepath;
	}
}
