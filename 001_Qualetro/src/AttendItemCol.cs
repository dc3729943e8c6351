/*
 * Shows one day's cell of an attendance reward grid. Init writes the day number, switches on the
 * widget for the given claim state, hides every reward sprite and then draws the rewards through
 * DrawReward. A single reward goes into the main sprite and label set. With two rewards,
 * rewards[0] goes into the secondary set and rewards[1] into the main one. The secondary sprite
 * list is first grown to the reward count with listUtils.GrowTo. DrawReward shows the icon only on
 * the last sprite of the list it is given and writes the amount into every label.
 */
using System.Collections.Generic;
using System.Linq;
using Qualetro;
using UnityEngine;

public sealed class AttendItemCol : MonoBehaviour
{
	/// <summary>
	/// Init only switches the matching state widget on and never turns the other two off, so a
	/// reused cell can show more than one state.
	/// </summary>
	public void Init(int day, ChestProduct[] rewards, AttendItemCol.AttendState state)
	{
		foreach (UILabel label in this.lblDay)
		{
			label.text = day.ToString();
		}
		if (state == AttendItemCol.AttendState.Claimed)
		{
			this.widClaimed.ToggleActive(true);
		}
		else
		{
			if (state == AttendItemCol.AttendState.Opened)
			{
				this.widOpened.ToggleActive(true);
			}
			else
			{
				this.widLocked.ToggleActive(true);
			}
		}
		this.sprReward.ForEach(delegate(UISprite s)
		{
			s.ToggleActive(false);
		});
		this.sprReward2.ForEach(delegate(UISprite s)
		{
			s.ToggleActive(false);
		});
		if (rewards.Length != 0)
		{
			int mainIndex = 0;
			if (rewards.Length > 1)
			{
				listUtils.GrowTo<UISprite>(this.sprReward2, rewards.Length);
				for (int i = 0; i < rewards.Length - 1; i++)
				{
					this.DrawReward(rewards[i], this.lblAmount2, this.sprReward2);
				}
				mainIndex = 1;
			}
			this.DrawReward(rewards[mainIndex], this.lblAmount, this.sprReward);
		}
	}

	/// <summary>
	/// Each call hides every sprite in spr first, so if the same list is drawn into more than once,
	/// only the last call's icon stays visible. Last() throws on an empty sprite list.
	/// </summary>
	private void DrawReward(ChestProduct reward, List<UILabel> lbl, List<UISprite> spr)
	{
		spr.ForEach(delegate(UISprite s)
		{
			s.ToggleActive(false);
		});
		bool isSkin = reward.type == ProductItemType.unit;
		if (isSkin)
		{
			// Unit rewards hide the amount by making the labels transparent, although the text is
			// still written below.
			lbl.ForEach(delegate(UILabel l)
			{
				l.alpha = 0f;
			});
			UISprite icon = spr.Last<UISprite>();
			icon.ToggleActive(true);
			icon.spriteName = reward.type.ToString();
		}
		else
		{
			ProductItemType type = reward.type;
			// Below bomb, only coin draws an icon; any other type in that range leaves every
			// sprite hidden.
			if (type < ProductItemType.bomb)
			{
				if (type == ProductItemType.coin)
				{
					lbl.ForEach(delegate(UILabel l)
					{
						l.alpha = 1f;
					});
					UISprite icon = spr.Last<UISprite>();
					icon.ToggleActive(true);
					icon.spriteName = "btnCoin2";
				}
			}
			else
			{
				// Types at or after bomb use their offset from bomb, so bomb itself gives
				// "Img_Itm_Icon00". Label alpha is not touched here and keeps whatever value it
				// had before.
				UISprite icon = spr.Last<UISprite>();
				icon.ToggleActive(true);
				icon.spriteName = "Img_Itm_Icon0" + (int)(reward.type - ProductItemType.bomb);
			}
		}
		lbl.ForEach(delegate(UILabel l)
		{
			l.text = reward.amount.FormatNumber();
		});
	}

	[Space(10f)]
	[SerializeField]
	private List<UILabel> lblDay;

	[Space(10f)]
	[SerializeField]
	private List<UISprite> sprReward;

	[SerializeField]
	private List<UILabel> lblAmount;

	[Space(10f)]
	[SerializeField]
	private List<UISprite> sprReward2;

	[SerializeField]
	private List<UILabel> lblAmount2;

	[Space(10f)]
	[SerializeField]
	private UIWidget widClaimed;

	[SerializeField]
	private UIWidget widOpened;

	[SerializeField]
	private UIWidget widLocked;

	public enum AttendState
	{
		Claimed,
		Opened,
		Locked
	}
}
