/*
 * Shows the in-game HUD. Each label is bound to a DataContext provider, filled once at once and
 * rewritten whenever that value changes, and the subscriptions are removed on destroy. The goal
 * label is polled every frame from GameManager rather than bound. Each item button puts the
 * running GameModel into item mode for its item type.
 */
using System.Collections.Generic;
using Qualetro;
using UnityEngine;

/// <summary>
/// The in-game HUD (id game): score, best score, coins, the goal and the item counts from the bindings, the item buttons
/// and the pause button.
/// </summary>
public sealed class PanelGame : PanelBase
{
	[Space]
	[SerializeField]
	private UILabel lblScore;

	[SerializeField]
	private UILabel lblBestScore;

	[SerializeField]
	private UILabel lblCoin;

	[SerializeField]
	private UILabel lblGoal;

	[Space]
	[SerializeField]
	private UILabel lblBomb;

	[SerializeField]
	private UILabel lblLevelUp;

	[SerializeField]
	private UILabel lblMagnet;

	[SerializeField]
	private UILabel lblShake;

	[Space]
	[SerializeField]
	private UIButton btnBomb;

	[SerializeField]
	private UIButton btnLevelUp;

	[SerializeField]
	private UIButton btnMagnet;

	[SerializeField]
	private UIButton btnShake;

	public int replayMax;

	/// <summary>
	/// Maps each subscribed provider to its label, so one shared change handler can find the label
	/// to rewrite.
	/// </summary>
	private readonly Dictionary<IDataProvider, UILabel> labels = new Dictionary<IDataProvider, UILabel>();

	protected override void OnAwake()
	{
		base.OnAwake();
		Bind(BindingDataType.SCORE_NOW, lblScore);
		Bind(BindingDataType.SCORE_BEST, lblBestScore);
		Bind(BindingDataType.COIN, lblCoin);
		Bind(BindingDataType.ITEM_BOMB, lblBomb);
		Bind(BindingDataType.ITEM_LEVEL_UP, lblLevelUp);
		Bind(BindingDataType.ITEM_MAGNET, lblMagnet);
		Bind(BindingDataType.ITEM_SHAKE, lblShake);
		EventDelegate.Add(btnBomb.onClick, () => OnClick_Item(ProductItemType.bomb));
		EventDelegate.Add(btnLevelUp.onClick, () => OnClick_Item(ProductItemType.levelUp));
		EventDelegate.Add(btnMagnet.onClick, () => OnClick_Item(ProductItemType.magnet));
		EventDelegate.Add(btnShake.onClick, () => OnClick_Item(ProductItemType.shake));
	}

	protected override void OnDestroy()
	{
		// Unsubscribes every provider bound in OnAwake, so destroyed labels get no further
		// updates.
		foreach (IDataProvider provider in labels.Keys)
		{
			provider.onValueChanged -= OnValueChanged;
		}
		base.OnDestroy();
	}

	private void Update()
	{
		GameManager manager = GameManager.Instance;
		if (manager != null && manager.game != null)
		{
			// The goal is not a binding, so it is read every frame while a game exists, and its
			// label is taken from Constants.UNITS at the goal index.
			lblGoal.text = Constants.UNITS[manager.goal].label;
		}
	}

	private void Bind(string key, UILabel label)
	{
		IDataProvider provider = DataContext.Instance.GetData(key);
		labels[provider] = label;
		provider.onValueChanged += OnValueChanged;
		// The first call shows the current value without waiting for a change.
		OnValueChanged(provider);
	}

	private void OnValueChanged(IDataProvider provider)
	{
		labels[provider].text = provider.Value.ToString();
	}

	private void OnClick_Item(ProductItemType type)
	{
		// Assumes a running game; GameManager.Instance.game must already exist.
		GameManager.Instance.game.EnterItemMode(type);
	}
}
