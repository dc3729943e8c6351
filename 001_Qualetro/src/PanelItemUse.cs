using UnityEngine;

/// <summary>
/// The panel shown while an item is in use (id item_use); GameModel holds it. It names the item, and its cancel button
/// leaves the item mode.
/// </summary>
public sealed class PanelItemUse : PanelBase
{
	[Space]
	[SerializeField]
	private UILabel lblItem;

	[SerializeField]
	private UIButton btnCancel;

	protected override void OnAwake()
	{
		base.OnAwake();
		EventDelegate.Add(btnCancel.onClick, OnClick_Cancel);
	}

	public void Init(ProductItemType type)
	{
		lblItem.text = type.ToString();
	}

	private void OnClick_Cancel()
	{
		GameManager.Instance.game.ExitItemMode();
	}
}
