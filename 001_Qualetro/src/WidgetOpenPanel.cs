/*
 * Opens the configured popup through the nearest parent navigation controller when the button is
 * clicked, or when Click is called while enabled, then raises onOpened; onClosed is raised later,
 * when that panel closes.
 */
using System;
using Qualetro;
using UnityEngine;

public partial class WidgetOpenPanel : MonoBehaviour
{
	[Space]
	[SerializeField]
	private UIButton btnOpen;

	[Space]
	[SerializeField]
	[PopupConstants]
	private string panelType;

	public Action onOpened;

	public Action onClosed;

	public bool isEnabled
	{
		get
		{
			return this.btnOpen.isEnabled;
		}
		set
		{
			this.btnOpen.isEnabled = value;
		}
	}

	private void Awake()
	{
		EventDelegate.Add(this.btnOpen.onClick, this.OnClick_Open);
	}

	public void Click()
	{
		if (!this.isEnabled)
		{
			return;
		}
		this.OnClick_Open();
	}

	private void OnClick_Open()
	{
		UIPanelController panel = base.GetComponentInParent<UINavigationController>().OpenPanel(this.panelType);
		if (panel == null)
		{
			return;
		}
		// Each panel that opens gets its own close handler, so each opening reports its own close
		// through onClosed.
		EventDelegate.Add(panel.onClosed, delegate
		{
			if (this.onClosed != null)
			{
				this.onClosed();
			}
		});
		if (this.onOpened != null)
		{
			this.onOpened();
		}
	}
}
