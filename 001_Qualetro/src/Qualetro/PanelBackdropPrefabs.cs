/*
 * Maps backdrop types to prefabs, using a table rebuilt from the serialized key/value items
 * whenever the asset is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	public class PanelBackdropPrefabs : SingletonSO<PanelBackdropPrefabs>
	{
		[SerializeField]
		private List<PanelBackdropPrefab> items;
		private Dictionary<PanelBackdropType, GameObject> table;

		public GameObject this[PanelBackdropType type]
		{
			get
			{
				GameObject prefab;
				// An unmapped type yields null instead of throwing.
				this.table.TryGetValue(type, out prefab);
				return prefab;
			}
		}

		private void OnEnable()
		{
			this.table = new Dictionary<PanelBackdropType, GameObject>();
			for (int i = 0; i < this.items.Count; i++)
			{
				PanelBackdropType type;
				// Keys are parsed as enum names. Keys that fail to parse are skipped, and when a
				// type repeats the later item wins.
				if (Enum.TryParse<PanelBackdropType>(this.items[i].key, out type))
				{
					this.table[type] = this.items[i].value;
				}
			}
		}
	}
}
