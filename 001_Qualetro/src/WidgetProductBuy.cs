/*
 * Runs a purchase button for one product. Init stores the product and callbacks, then wires the
 * button to OnClick_Buy, which chooses coin, rewarded-ad or store payment by the price's money
 * type. Ad and store payments set isWaitingBuy until their callback arrives, which makes
 * OnClick_Buy ignore clicks and makes isEnabled false. Coin payments that succeed, and every ad or
 * store result, end in OnPaid. OnPaid clears the wait, reports onPurchased, may open a completion
 * panel, and then runs OnComplete_BuyProduct, so onComplete fires and UpdateStatus refreshes the
 * state. Subclasses override UpdateStatus to refresh their labels.
 */
using System;
using Qualetro;
using UnityEngine;

public partial class WidgetProductBuy : MonoBehaviour
{
	[Space]
	[SerializeField]
	private UIButton btnBuy;

	[SerializeField]
	private bool useDisableState;

	[SerializeField]
	private bool usePredicateFunc;

	[Space]
	[SerializeField]
	private GameObject[] widEnabledChildren;

	[SerializeField]
	private GameObject[] widDisabledChildren;

	[Space]
	[SerializeField]
	private bool usePurchasedSound;

	[SerializeField]
	private AudioToolkitItemInfo sndPurchased;

	[Space]
	[SerializeField]
	[PopupConstants]
	private string confirmPanelType;

	[SerializeField]
	[PopupConstants]
	private string notEnoughPanelType;

	[SerializeField]
	[PopupConstants]
	private string completeFeedbackPanelType;

	[SerializeField]
	[PopupConstants]
	private string storeWaitingPanelType;

	/// <summary>
	/// Passed to analytics for the rewarded-ad click and end reports; when it is null, both reports
	/// are skipped.
	/// </summary>
	private string adLocation;

	private Predicate<ProductInfo> canBuy;

	private Action onClick;

	private Action<bool> onPurchased;

	private Action<bool> onComplete;

	private bool isWaitingBuy;

	public bool isInit { get; protected set; }

	public ProductInfo product { get; protected set; }

	public bool isEnabled { get; set; }

	public void Init(ProductInfo product, string adLocation = null, Action onClick = null, Action<bool> onPurchased = null, Action<bool> onComplete = null)
	{
		this.product = product;
		this.adLocation = adLocation;
		this.onClick = onClick;
		this.onPurchased = onPurchased;
		this.onComplete = onComplete;
		this.isInit = true;
		// Init first resets the children to the enabled look; UpdateStatus switches them only when
		// useDisableState is set.
		GameObject[] enabledChildren = this.widEnabledChildren;
		if (enabledChildren != null)
		{
			foreach (GameObject child in enabledChildren)
			{
				if (child != null)
				{
					child.SetActive(true);
				}
			}
		}
		GameObject[] disabledChildren = this.widDisabledChildren;
		if (disabledChildren != null)
		{
			foreach (GameObject child in disabledChildren)
			{
				if (child != null)
				{
					child.SetActive(false);
				}
			}
		}
		this.UpdateStatus();
		EventDelegate.Add(this.btnBuy.onClick, this.OnClick_Buy);
	}

	/// <summary>
	/// Only swaps the product; the status and labels change at the next UpdateStatus call.
	/// </summary>
	public void SetProduct(ProductInfo product)
	{
		this.product = product;
	}

	public void SetBuyPredicate(Predicate<ProductInfo> canBuy)
	{
		this.canBuy = canBuy;
	}

	public void Click()
	{
		if (!this.isEnabled)
		{
			return;
		}
		this.OnClick_Buy();
	}

	private void OnComplete_BuyProduct_Money(bool success)
	{
		this.OnComplete_BuyProduct(success);
	}

	private void OnComplete_BuyProduct(bool success)
	{
		if (this.onComplete != null)
		{
			this.onComplete(success);
		}
		this.UpdateStatus();
	}

	protected virtual void UpdateStatus()
	{
		// Needs Init done, no payment pending and, when usePredicateFunc is on and a predicate was
		// set, the predicate accepting the product; with usePredicateFunc off, canBuy is ignored.
		this.isEnabled = this.isInit && !this.isWaitingBuy && (!this.usePredicateFunc || this.canBuy == null || this.canBuy(this.product));
		// Without useDisableState only isEnabled changes, and the button and children keep their
		// current look.
		if (this.useDisableState)
		{
			this.btnBuy.isEnabled = this.isEnabled;
			foreach (GameObject child in this.widEnabledChildren)
			{
				child.SetActive(this.isEnabled);
			}
			foreach (GameObject child in this.widDisabledChildren)
			{
				child.SetActive(!this.isEnabled);
			}
		}
	}

	protected static void SetLabels(UILabel label, UILabel[] labels, string text)
	{
		label.text = text;
		foreach (UILabel other in labels)
		{
			other.text = text;
		}
	}

	private void OnClick_Buy()
	{
		if (this.isWaitingBuy)
		{
			return;
		}
		if (this.onClick != null)
		{
			this.onClick();
		}
		// For any other price type, nothing happens after onClick has run.
		switch (this.product.price.type)
		{
			case MoneyType.coin:
				this.BuyWithCoin();
				break;
			case MoneyType.ad:
				this.BuyWithAd();
				break;
			case MoneyType.cash:
				this.BuyWithCash();
				break;
		}
	}

	private void BuyWithCoin()
	{
		IDataProvider<int> coin = (IDataProvider<int>)DataContext.Instance.GetData(BindingDataType.COIN);
		// Example: 50 coins against a price of 80 opens the not-enough panel and nothing is
		// charged; 100 coins leaves 20.
		if (coin.Value < this.product.price.amount)
		{
			VPanelNotEnough panel = this.OpenPanel(this.notEnoughPanelType) as VPanelNotEnough;
			if (panel != null)
			{
				panel.Init(this.product);
			}
			return;
		}
		coin.SetValue(coin.Value - this.product.price.amount);
		this.OnPaid(true, this.OnComplete_BuyProduct_Money);
	}

	private void BuyWithAd()
	{
		// Set before the ad is shown, so the widget reads as disabled until OnPaid clears the
		// flag.
		this.isWaitingBuy = true;
		this.UpdateStatus();
		if (this.adLocation != null)
		{
			AnalyticHelper.ReportRewardAdClick(this.adLocation);
		}
		AdControl.Instance.ShowRewardVideo(delegate(bool success)
		{
			// The end report is sent only on success, while OnPaid runs for both outcomes.
			if (success && this.adLocation != null)
			{
				AnalyticHelper.ReportRewardAdEnd(this.adLocation);
			}
			this.OnPaid(success, this.OnComplete_BuyProduct);
		});
	}

	private void BuyWithCash()
	{
		StoreProductInfo storeProduct = this.product as StoreProductInfo;
		string productId = (storeProduct != null) ? storeProduct.storeProductId : null;
		float price = this.product.price.amount;
		this.isWaitingBuy = true;
		this.UpdateStatus();
		// The waiting panel is null when no type is configured; on success it is closed, on
		// failure it is told, and both happen before OnPaid.
		PanelStoreLoading waiting = this.OpenPanel(this.storeWaitingPanelType) as PanelStoreLoading;
		AnalyticControl.TrackPurchasing(productId, price);
		PurchaseControl.Instance.Buy(productId, delegate(bool success)
		{
			if (success)
			{
				AnalyticControl.TrackPurchaseComplete(productId, price);
				if (waiting != null)
				{
					waiting.CloseSelf();
				}
			}
			else if (waiting != null)
			{
				waiting.OnFailed();
			}
			this.OnPaid(success, this.OnComplete_BuyProduct);
		});
	}

	private void OnPaid(bool success, Action<bool> onDone)
	{
		// Cleared first, so clicks are accepted again even while a completion panel is still open.
		this.isWaitingBuy = false;
		if (this.onPurchased != null)
		{
			this.onPurchased(success);
		}
		if (success && this.usePurchasedSound)
		{
			AudioToolkitUtil.Play(this.sndPurchased);
		}
		// Only a success opens the completion panel; if no panel opens, onDone runs at once,
		// otherwise it waits for the panel to close.
		UIPanelController panel = success ? this.OpenPanel(this.completeFeedbackPanelType) : null;
		if (panel == null)
		{
			onDone(success);
			return;
		}
		VPanelCompleteBuy complete = panel as VPanelCompleteBuy;
		if (complete != null)
		{
			complete.Init(this.product);
		}
		EventDelegate.Add(panel.onClosed, delegate
		{
			onDone(true);
		});
	}

	private UIPanelController OpenPanel(string panelType)
	{
		// A null or empty type opens nothing and returns null, which callers treat as no panel.
		return string.IsNullOrEmpty(panelType) ? null : base.GetComponentInParent<UINavigationController>().OpenPanel(panelType);
	}
}
