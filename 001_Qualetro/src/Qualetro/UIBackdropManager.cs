using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// Puts a backdrop behind a panel: a copy of the PanelBackdropPrefabs prefab of its type, made a
	/// child of the panel, whose widgets the panel draws under its own (under a 2D panel at depth -1,
	/// under a 3D one at 100). No prefab for the type, no backdrop.
	/// </summary>
	public static class UIBackdropManager
	{
		private const int BACKDROP_DEPTH_2D = -1;

		private const int BACKDROP_DEPTH_3D = 100;

		public static void SetBackdrop(UIPanel panel, int panelDepth, int ctrlDepth, PanelBackdropType type)
		{
			GameObject prefab = PanelBackdropPrefabs.Instance[type];
			if (prefab == null)
			{
				return;
			}
			GameObject backdrop = Object.Instantiate<GameObject>(prefab, panel.transform);
			backdrop.name = prefab.name;
			int depth = ((ctrlDepth & 65280) != 0) ? BACKDROP_DEPTH_3D : BACKDROP_DEPTH_2D;
			UIWidget[] widgets = backdrop.GetComponentsInChildren<UIWidget>(true);
			for (int i = 0; i < widgets.Length; i++)
			{
				widgets[i].panel = panel;
				widgets[i].depth = depth;
			}
		}
	}
}
