using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// The stack of open panels, kept under this object. Each panel gets the config of the panel
	/// above it applied (none above: shown; else hidden unless that one shows what lies under it).
	/// OpenPanel makes a panel from its PanelPrefabs prefab and pushes it on top, one depth step
	/// above the top one. A panel leaves the stack and is destroyed once it has closed; when it was
	/// the top, the panel below becomes the top. Panels are found by type among those not closing.
	/// </summary>
	public class UINavigationController : MonoBehaviour
	{
		public UIPanelController topPanel
		{
			get
			{
				return (this.panels.Count > 0) ? this.panels[this.panels.Count - 1] : null;
			}
		}

		public T OpenPanel<T>() where T : UIPanelController
		{
			return this.OpenPanel(PanelPrefabs.Instance.GetName(typeof(T))) as T;
		}

		public UIPanelController OpenPanel(string panelType)
		{
			UIPanel prefab = PanelPrefabs.Instance[panelType];
			if (prefab == null)
			{
				Debug.LogError("There is no panel prefab for " + panelType);
				return null;
			}
			UIPanelController below = this.topPanel;
			int depth = ((below != null) ? below.panelDepth : 0) + DEPTH_STEP;
			UIPanelController panel = Instantiate<UIPanel>(prefab, base.transform).GetComponent<UIPanelController>();
			this.panels.Add(panel);
			UIPanelControllerConfig config = panel.GetConfig();
			PanelBackdropType? backdropType = null;
			if (config.backdropType != PanelBackdropType.None)
			{
				backdropType = config.backdropType;
			}
			panel.OnPanelPushed(panelType, this, depth, -depth, backdropType);
			panel.ApplyTopPanelConfig(null);
			if (panel.onClosed == null)
			{
				panel.onClosed = new List<EventDelegate>();
			}
			EventDelegate.Add(panel.onClosed, delegate
			{
				this.OnPanelClosed(panel);
			});
			if (below != null)
			{
				below.ApplyTopPanelConfig(config);
			}
			return panel;
		}

		public T GetPanel<T>() where T : UIPanelController
		{
			return this.GetPanel(typeof(T)) as T;
		}

		/// <summary>
		/// The open panel of the type nearest the top; when none is open, one is opened.
		/// </summary>
		public UIPanelController GetPanel(Type type)
		{
			UIPanelController panel = this.FindPanel(type);
			if (panel == null)
			{
				panel = this.OpenPanel(PanelPrefabs.Instance.GetName(type));
			}
			return panel;
		}

		public bool ExistsPanel(Type type)
		{
			return this.FindPanel(type) != null;
		}

		public bool IsOpenedAtNow(Type type)
		{
			UIPanelController top = this.topPanel;
			return top != null && !top.willDispose && type.IsInstanceOfType(top);
		}

		/// <summary>
		/// Closes every panel above the top-most one of the given id.
		/// </summary>
		public void PopTo(string panelType)
		{
			for (int i = this.panels.Count - 1; i >= 0 && this.panels[i].GetPanelType() != panelType; i--)
			{
				this.panels[i].CloseSelf();
			}
		}

		private UIPanelController FindPanel(Type type)
		{
			for (int i = this.panels.Count - 1; i >= 0; i--)
			{
				if (type.IsInstanceOfType(this.panels[i]) && !this.panels[i].willDispose)
				{
					return this.panels[i];
				}
			}
			return null;
		}

		private void OnPanelClosed(UIPanelController panel)
		{
			bool wasTop = panel == this.topPanel;
			this.panels.Remove(panel);
			Destroy(panel.gameObject);
			UIPanelController top = this.topPanel;
			if (top == null)
			{
				return;
			}
			if (this.panels.Count > 1)
			{
				this.panels[this.panels.Count - 2].ApplyTopPanelConfig(top.GetConfig());
			}
			if (wasTop)
			{
				top.ApplyTopPanelConfig(null);
				top.OnBecameTopPanel();
			}
		}

		private const int DEPTH_STEP = 10;

		private readonly List<UIPanelController> panels = new List<UIPanelController>();
	}
}
