using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	public class PanelBackdropPrefabs : SingletonSO<PanelBackdropPrefabs>
	{
		[SerializeField]
		private List<PanelBackdropPrefab> items;
		private Dictionary<PanelBackdropType, GameObject> table;
	}
}
