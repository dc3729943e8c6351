/*
 * Reads the language pack from Resources into NGUI's Localization as CSV, and installs the same
 * reader as Localization's load function.
 */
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

		/// <summary>
		/// Reads the language pack into NGUI's Localization through the load function.
		/// </summary>
		public void Load()
		{
			// The delegate is created once and kept in a static field, so every Load hands
			// Localization the same instance.
			if (loadFunction == null)
			{
				loadFunction = LoadPack;
			}
			Localization.loadFunction = loadFunction;
			Localization.LoadCSV(loadFunction(languagePackFilepath));
		}

		private static byte[] LoadPack(string path)
		{
			// If no TextAsset exists at this Resources path, Resources.Load returns null and
			// reading bytes throws.
			return Resources.Load<TextAsset>(path).bytes;
		}
	}
}
