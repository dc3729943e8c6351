using System;
using System.Linq;
using DG.Tweening;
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

	private int closeState = -1;

	private bool isClaimedReward;

	private int reward;

	private Ball unit;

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
		btnAd.OnClose.AddListener(OpenAdInterstitial);
		btnAd.OnPaySucceeded.AddListener(UI.Confirm("Ad", OnCompleteAdInterstitial).OnClose.Action);
		btnAd.OnPayFailed.AddListener(delegate
		{
			Toast.Add("OnPayFailed");
		});
		EventDelegate.Add(btnNo.onClick, OnClick_Close2);
		EventDelegate.Add(btnClaimFree.onClick, OnClick_ClaimFree);
		EventDelegate.Add(btnNoAds.onClick, OnClick_NoAds);
	}

	public void Init(int userLevel, int reward)
	{
		lblLevel.text = string.Format((ConfigLogic.Config.selectLang != 0) ? "TU CUNG CHUA 切换为 {0}" : Localization.Get("TU CUNG CHUA 切换为 {0}"), userLevel);
		this.reward = reward;
		if (reward <= 400 && Mathf.Approximately(reward / 100, (float)reward / (float)100))
		{
			widLevel.alpha = 1f;
			widReward.alpha = 0f;
			btnClose.alpha = 0f;
		}
		else
		{
			widLevel.alpha = 1f;
			widReward.alpha = 1f;
			btnClose.alpha = 0f;
			btnNo.gameObject.SetActive(value: false);
			widRewardPivot.localPosition = new Vector3(0f, -20f, 0f);
		}
		btnClose.gameObject.SetActive(value: false);
	}

	protected override void OnStart()
	{
		btnClose.graphic.DOFade(btnClose.alpha, 0.5f).OnComplete(delegate
		{
			btnClose.gameObject.SetActive(value: true);
			btnClose.gameObject.transform.DOKill();
			btnClose.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
			btnClose.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetUpdate(isIndependentUpdate: true).SetEase(Ease.OutBounce);
			btnClose.gameObject.transform.DORotate(new Vector3(0f, 0f, 360f), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.OutBounce);
		});
		if (Util.IsNoAds || reward <= 400 || !GameApp.EQUIP)
		{
			btnNoAds.gameObject.SetActive(value: false);
		}
		else
		{
			btnNoAds.gameObject.SetActive(value: true);
		}
	}

	protected override void OnBeforeClosing()
	{
		SDKManager.SetPlatformPause(pause: false);
	}

	private void OnClick_Close()
	{
		SDKManager.PlayClickSound();
		if (closeState == -1)
		{
			closeState = 0;
		}
		btnClose.interactable = false;
		controller.Close(delegate
		{
			Ball value = unit.value;
			base.free.Value++;
			ConfigLogic.Config.free = base.free.Value;
			ConfigLogic.Config.ballTupleRule = GameApp.BALL_ALL.Except(value).ToArray();
			ConfigLogic.SaveN();
		}, true);
	}

	private void OnClick_Close2()
	{
		SDKManager.PlayClickSound();
		if (closeState == -1)
		{
			closeState = 1;
		}
		btnClose.interactable = false;
		controller.Close(delegate
		{
			Ball value = unit.value;
			ConfigLogic.Config.withdrawCount += reward;
			ConfigLogic.Config.ballTupleRule = GameApp.BALL_ALL.Except(value).ToArray();
			ConfigLogic.SaveN();
		}, true);
	}

	private void OnClick_ClaimFree()
	{
		if (!isClaimedReward)
		{
			isClaimedReward = true;
		}
		controller.SetFinishState(0);
		OnClick_Close();
		SDKManager.PlayClickSound();
	}

	private void OnClick_NoAds()
	{
		if (!isClaimedReward)
		{
			isClaimedReward = true;
		}
		SDKManager.PlayClickSound();
		controller.Close(delegate
		{
			ShopProduct.WITHDRAW_PRODUCT?.Buy(Platform.GetProductId(), OnCompleteBuy);
		});
	}

	private void OnCompleteBuy(bool success)
	{
		if (success)
		{
			Util.IsNoAds = true;
			btnNoAds.gameObject.SetActive(value: false);
			SDKManager.SetPlatformPause(pause: false);
		}
	}

	private void OpenAdInterstitial()
	{
		SDKManager.PlayClickSound();
		SDKManager.SetPlatformPause(pause: true);
		SDKManager.AdCommonPlaceType = AD_COMMON_PLACE_TYPE.Gift_4;
		SDKManager.OpenRewardAd(OnCompleteAdInterstitial, OnClosedAdInterstitial);
	}

	private void OnCompleteAdInterstitial(bool success)
	{
		if (success)
		{
			btnAd.Buy(null, delegate
			{
				isClaimedReward = true;
				OnClick_Close();
			}, null);
		}
	}

	private void OnClosedAdInterstitial()
	{
		SDKManager.SetPlatformPause(pause: false);
	}
}
