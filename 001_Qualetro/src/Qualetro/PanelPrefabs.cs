using System;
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

		public UIPanel this[string name]
		{
			get
			{
				PanelPrefab item = this.prefabs.Find((PanelPrefab p) => p.name == name);
				return item != null ? item.prefab : null;
			}
		}

		/// <summary>
		/// The name of the first prefab carrying a panel of the given type, or UNKNOWN.
		/// </summary>
		public string GetName(Type panelType)
		{
			PanelPrefab item = this.prefabs.Find((PanelPrefab p) => p.prefab != null && p.prefab.GetComponent(panelType) != null);
			return item != null ? item.name : UNKNOWN;
		}
	}
}
