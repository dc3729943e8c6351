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

	public bool isEnabled { get; set; }

	private void Awake()
	{
		UIButton uibutton = this.btnOpen;
		UIButton uibutton2 = uibutton;
		EventDelegate.Add(uibutton2.onClick, new EventDelegate.Callback(this.OnClick_Open));
	}

	public void Click()
	{
		if (!this.isEnabled)
		{
			return;
		}
		this.OnClick_Open();
	}
}
