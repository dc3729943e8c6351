/*
 * Shows the level-up panel with a coin reward. Init sets the level text and amount and picks a
 * layout, and OnStart brings the close button in after a delay and shows or hides the no-ads
 * offer. Both close handlers claim the coins through ChestProduct and close the panel from the
 * claim's callback. isClaimedReward decides which close handler the back action uses.
 */
using DG.Tweening;
using Qualetro;
using UnityEngine;

public sealed class PanelLevelUpEven : PanelBase
{
	[Space]
	[SerializeField]
	private UIWidget widLevel;

	[SerializeField]
	private UILabel lblLevel;

	[SerializeField]
	private UIButton btnClose;

	[Space]
	[SerializeField]
	private UIWidget widReward;

	[SerializeField]
	private Transform widRewardPivot;

	[SerializeField]
	private WidgetProductBuy btnAd;

	[SerializeField]
	private UIButton btnNo;

	[SerializeField]
	private UIButton btnClaimFree;

	[Space]
	[SerializeField]
	private UIButton btnNoAds;

	/// <summary>
	/// Records which handler closed first: 0 for the close button, 1 for No. It stays -1 until
	/// then, and later calls leave it unchanged.
	/// </summary>
	private int closeState = -1;

	private bool isClaimedReward;

	private int reward;

	public override void GoBack()
	{
		if (!isClaimedReward)
		{
			OnClick_Close();
		}
		else
		{
			OnClick_Close2();
		}
	}

	protected override void OnAwake()
	{
		EventDelegate.Add(btnClose.onClick, OnClick_Close);
		btnAd.Init(new ProductInfo { type = ProductItemType.reward, amount = 1, price = Money.DEFAULT_PRICE_AD }, PanelType.LEVEL_UP_EVEN, OpenAdInterstitial, null, OnCompleteAdInterstitial);
		EventDelegate.Add(btnNo.onClick, OnClick_Close2);
		EventDelegate.Add(btnClaimFree.onClick, OnClick_ClaimFree);
		EventDelegate.Add(btnNoAds.onClick, OnClick_NoAds);
	}

	public void Init(int userLevel, int reward)
	{
		lblLevel.text = string.Format(Localization.Get("TU CUNG CHUA 切换为 {0}"), userLevel);
		this.reward = reward;
		// reward / 100 is integer division, so the two sides match only for multiples of 100. For
		// example, 300 gives 3 vs 3.0 and hides the reward section, while 250 gives 2 vs 2.5 and
		// shows it, as does any value above 400.
		if (reward <= 400 && Mathf.Approximately(reward / 100, (float)reward / (float)100))
		{
			widLevel.alpha = 1f;
			widReward.alpha = 0f;
		}
		else
		{
			widLevel.alpha = 1f;
			widReward.alpha = 1f;
			btnNo.gameObject.SetActive(value: false);
			widRewardPivot.localPosition = new Vector3(0f, -20f, 0f);
		}
		// Hidden so OnStart can bring it in with its animation.
		btnClose.gameObject.SetActive(value: false);
	}

	protected override void OnStart()
	{
		// DOKill stops any tween still on the button before it grows from 0.2 scale with a spin;
		// the scale tween ignores time scale.
		DOVirtual.DelayedCall(0.5f, delegate
		{
			btnClose.gameObject.SetActive(value: true);
			btnClose.gameObject.transform.DOKill();
			btnClose.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
			btnClose.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetUpdate(isIndependentUpdate: true).SetEase(Ease.OutBounce);
			btnClose.gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.OutBounce);
		});
		// The no-ads offer appears only while ads are on and the reward is above 400.
		if (AdControl.isNoAds || reward <= 400)
		{
			btnNoAds.gameObject.SetActive(value: false);
		}
		else
		{
			btnNoAds.gameObject.SetActive(value: true);
		}
	}

	private void OnClick_Close()
	{
		AudioToolkitUtil.PlaySFX("ui_button");
		if (closeState == -1)
		{
			closeState = 0;
		}
		btnClose.isEnabled = false;
		new ChestProduct { type = ProductItemType.coin, amount = reward }.ClaimFreeChestReward(() => Close());
	}

	private void OnClick_Close2()
	{
		AudioToolkitUtil.PlaySFX("ui_button");
		if (closeState == -1)
		{
			closeState = 1;
		}
		btnClose.isEnabled = false;
		new ChestProduct { type = ProductItemType.coin, amount = reward }.ClaimFreeChestReward(() => Close());
	}

	private void OnClick_ClaimFree()
	{
		if (!isClaimedReward)
		{
			isClaimedReward = true;
		}
		// Takes the close-button path, so the coins are still claimed.
		OnClick_Close();
		AudioToolkitUtil.PlaySFX("ui_button");
	}

	private void OnClick_NoAds()
	{
		if (!isClaimedReward)
		{
			isClaimedReward = true;
		}
		AudioToolkitUtil.PlaySFX("ui_button");
		// The panel closes before the purchase starts, and this path claims no coins.
		Close();
		PurchaseControl.Instance.Buy(ProductIds.PID_NO_ADS, OnCompleteBuy);
	}

	private void OnCompleteBuy(bool success)
	{
		if (success)
		{
			btnNoAds.gameObject.SetActive(value: false);
		}
	}

	private void OpenAdInterstitial()
	{
		AudioToolkitUtil.PlaySFX("ui_button");
	}

	private void OnCompleteAdInterstitial(bool success)
	{
		if (success)
		{
			// A failed ad leaves the panel open and the reward unclaimed.
			isClaimedReward = true;
			OnClick_Close();
		}
	}
}
