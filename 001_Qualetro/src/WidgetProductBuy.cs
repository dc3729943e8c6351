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
		GameObject[] array = this.widEnabledChildren;
		if (array != null)
		{
			foreach (GameObject gameObject in array)
			{
				if (gameObject != null)
				{
					gameObject.SetActive(true);
				}
			}
		}
		GameObject[] array2 = this.widDisabledChildren;
		if (array2 != null)
		{
			foreach (GameObject gameObject2 in array2)
			{
				if (gameObject2 != null)
				{
					gameObject2.SetActive(false);
				}
			}
		}
		this.UpdateStatus();
		UIButton uibutton = this.btnBuy;
		UIButton uibutton2 = uibutton;
		EventDelegate.Add(uibutton2.onClick, new EventDelegate.Callback(this.OnClick_Buy));
	}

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
}
