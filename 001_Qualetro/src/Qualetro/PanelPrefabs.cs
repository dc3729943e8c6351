using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	public class PanelPrefabs : SingletonSO<PanelPrefabs>
	{
		public const string UNKNOWN = "UNKNOWN";
		public const string STATIC = "STATIC";

		[SerializeField]
		private List<PanelPrefab> prefabs;
	}
}
