using System.Collections.Generic;
using System.Linq;
using Qualetro;
using UnityEngine;

public sealed class AttendItemCol : MonoBehaviour
{
	public void Init(int day, ChestProduct[] rewards, AttendItemCol.AttendState state)
	{
		foreach (UILabel uilabel in this.lblDay)
		{
			uilabel.text = day.ToString();
		}
		bool flag = state == AttendItemCol.AttendState.Claimed;
		if (flag)
		{
			this.widClaimed.Show();
		}
		else
		{
			bool flag2 = state == AttendItemCol.AttendState.Opened;
			if (flag2)
			{
				this.widOpened.Show();
			}
			else
			{
				this.widLocked.Show();
			}
		}
		this.sprReward.ForEach(delegate(UISprite s)
		{
			s.Hide();
		});
		this.sprReward2.ForEach(delegate(UISprite s)
		{
			s.Hide();
		});
		bool flag3 = rewards.Length != 0;
		if (flag3)
		{
			int num = 0;
			bool flag4 = rewards.Length > 1;
			if (flag4)
			{
				listUtils.GrowTo<UISprite>(this.sprReward2, rewards.Length);
				for (int i = 0; i < rewards.Length; i++)
				{
					this.DrawReward(rewards[i], this.lblAmount2, this.sprReward2);
				}
				num = 1;
			}
			this.DrawReward(rewards[num], this.lblAmount, this.sprReward);
		}
	}

	private void DrawReward(ChestProduct reward, List<UILabel> lbl, List<UISprite> spr)
	{
		spr.ForEach(delegate(UISprite s)
		{
			s.Hide();
		});
		bool isSkin = reward.isSkin;
		if (isSkin)
		{
			lbl.ForEach(delegate(UILabel l)
			{
				l.alpha = 0f;
			});
			UISprite uisprite = spr.Last<UISprite>();
			uisprite.Show();
			uisprite.spriteName = reward.target;
		}
		else
		{
			Inven.ItemType type = reward.ItemType;
			if (type >= Inven.ItemType.Magnet)
			{
				bool flag = type == Inven.ItemType.Gem;
				if (flag)
				{
					lbl.ForEach(delegate(UILabel l)
					{
						l.alpha = 1f;
					});
					UISprite uisprite2 = spr.Last<UISprite>();
					uisprite2.Show();
					uisprite2.spriteName = "img_resource_gem";
				}
			}
			else
			{
				UISprite uisprite3 = spr.Last<UISprite>();
				uisprite3.Show();
				uisprite3.spriteName = "Img_Itm_Icon0" + (int)(reward.ItemType - 1);
			}
		}
		lbl.ForEach(delegate(UILabel l)
		{
			l.text = reward.amount.ToGameString();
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
