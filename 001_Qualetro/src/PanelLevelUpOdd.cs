using DG.Tweening;
using UnityEngine;

public sealed class PanelLevelUpOdd : PanelBase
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
	private WidgetProductBuy btnAd;

	[SerializeField]
	private UIButton btnNo;

	[Space]
	[SerializeField]
	private UILabel lblAmount;

	[SerializeField]
	private UISprite sprReward;

	[Space]
	[SerializeField]
	private UIButton btnNoAds;

	private int closeState = -1;

	private ChestProduct reward;

	public override void GoBack()
	{
		OnClick_Close();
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
		EventDelegate.Add(btnNoAds.onClick, OnClick_NoAds);
	}

	public void Init(int userLevel, ChestProduct reward)
	{
		lblLevel.text = string.Format(Localization.Get(ConfigLogic.Config.selectLang switch
		{
			0 => "LV.{0} UNLOCKED!", 
			3 => "LV.{0} KILD OPPET!", 
			1 => "LV.{0} DÉVERROUILLÉ!", 
			_ => "LV.{0} DÉBLOQUEADO!", 
		}), userLevel);
		this.reward = reward;
		lblAmount.text = ((reward[0] == 4) ? "x3" : "x2");
		sprReward.spriteName = GameApp.BALL_ALL[reward[1]].ToString();
		widLevel.alpha = 1f;
		widReward.alpha = 1f;
		btnClose.alpha = 0f;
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
		MonoBehaviour.print("btnNoAds" + Util.IsNoAds + " " + GameApp.EQUIP);
		if (Util.IsNoAds || !GameApp.EQUIP)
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
			int freeCount = -1;
			int ballIndex = -1;
			if (reward[0] == 4)
			{
				int attempts = 2;
				for (int i = 0; i < 2; i++)
				{
					bool gaveUp = false;
					do
					{
						ballIndex = Utility.RandomInt(5, GameApp.BALL_ALL.Length - 1);
						string ruleKey = ((reward[0] == 4) ? "RulerWithdraw" : "RulerFree");
						ConfigLogic.Config.taskRule[ruleKey].Add(ballIndex, 0);
						freeCount = ConfigLogic.Config.free;
						ConfigLogic.SaveN();
						if (reward[0] == 4)
						{
							if (freeCount <= GameApp.RULER_WITHDRAW_UP_LIMIT && (int)ConfigLogic.Config.taskRule["RulerWithdraw"].GetValue(ballIndex) <= GameApp.RULER_WITHDRAW_UP_LIMIT)
							{
								attempts = 0;
							}
						}
						else if (freeCount <= GameApp.RULER_FREE_UP_LIMIT && (int)ConfigLogic.Config.taskRule["RulerFree"].GetValue(ballIndex) <= GameApp.RULER_FREE_UP_LIMIT)
						{
							attempts = 0;
						}
						if (attempts++ >= 30)
						{
							gaveUp = true;
							break;
						}
						ConfigLogic.Config.taskRule[ruleKey].Add(ballIndex, -1);
						ConfigLogic.Config.taskRule[ruleKey].Add(ballIndex, 0);
					}
					while (GameApp.BALL_ALL[ballIndex].rulerTimes.value < 0 || GameApp.BALL_ALL[ballIndex].rulerTimes.value >= 5);
					if (!gaveUp)
					{
						if (reward[0] == 4)
						{
							if (ballIndex >= reward[1])
							{
								ballIndex++;
							}
						}
						else
						{
							if (ballIndex == 0)
							{
								ballIndex = 5;
							}
							if (ballIndex >= reward[1])
							{
								ballIndex++;
							}
						}
						ConfigLogic.Config.ballAllRule.Add(ballIndex);
					}
				}
			}
			else
			{
				bool gaveUp = false;
				int attempts = 2;
				do
				{
					ballIndex = Utility.RandomInt(5, GameApp.BALL_ALL.Length - 1);
					string ruleKey = ((reward[0] == 4) ? "RulerWithdraw" : "RulerFree");
					ConfigLogic.Config.taskRule[ruleKey].Add(ballIndex, 0);
					freeCount = ConfigLogic.Config.free;
					ConfigLogic.SaveN();
					if (reward[0] == 4)
					{
						if (freeCount <= GameApp.RULER_WITHDRAW_UP_LIMIT && (int)ConfigLogic.Config.taskRule["RulerWithdraw"].GetValue(ballIndex) <= GameApp.RULER_WITHDRAW_UP_LIMIT)
						{
							attempts = 0;
						}
					}
					else if (freeCount <= GameApp.RULER_FREE_UP_LIMIT && (int)ConfigLogic.Config.taskRule["RulerFree"].GetValue(ballIndex) <= GameApp.RULER_FREE_UP_LIMIT)
					{
						attempts = 0;
					}
					if (attempts++ >= 30)
					{
						gaveUp = true;
						break;
					}
					ConfigLogic.Config.taskRule[ruleKey].Add(ballIndex, -1);
					ConfigLogic.Config.taskRule[ruleKey].Add(ballIndex, 0);
				}
				while (GameApp.BALL_ALL[ballIndex].rulerTimes.value < 0 || GameApp.BALL_ALL[ballIndex].rulerTimes.value >= 5);
				if (!gaveUp)
				{
					switch (reward[1])
					{
					case 1:
						if (ballIndex >= 2)
						{
							ballIndex++;
						}
						if (ballIndex >= 3)
						{
							ballIndex++;
						}
						if (ballIndex >= 4)
						{
							ballIndex++;
						}
						break;
					case 2:
						if (ballIndex >= 3)
						{
							ballIndex++;
						}
						if (ballIndex >= 4)
						{
							ballIndex++;
						}
						break;
					case 3:
						if (ballIndex >= 4)
						{
							ballIndex++;
						}
						break;
					}
					ConfigLogic.Config.ballAllRule.Add(ballIndex);
				}
			}
			Ball ball = ballIndex;
			base.ballAll.Value = ball;
			if (reward[0] == 4)
			{
				base.withdraw.Value += GameApp.PRODUCT[reward[0]][reward[1]];
				ConfigLogic.Config.withdrawCount = base.withdraw.Value;
			}
			else
			{
				ConfigLogic.Config.taskRule.Add("RulerFree", ballIndex, 0);
			}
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
			int freeCount = ConfigLogic.Config.free;
			for (int i = 0; i < 2; i++)
			{
				int ballIndex = -1;
				bool gaveUp = false;
				int candidate;
				int attempts;
				do
				{
					ballIndex = Utility.RandomInt(5, GameApp.BALL_ALL.Length - 1);
					candidate = ballIndex;
					attempts = UnityEngine.Random.Range(0, 2);
					string ruleKey = ((reward[0] == 4) ? "RulerWithdraw" : "RulerFree");
					ConfigLogic.Config.taskRule[ruleKey].Add(candidate, 0);
					freeCount = ConfigLogic.Config.free;
					ConfigLogic.SaveN();
					if (reward[0] == 4)
					{
						if (freeCount <= GameApp.RULER_WITHDRAW_UP_LIMIT && (int)ConfigLogic.Config.taskRule["RulerWithdraw"].GetValue(candidate) <= GameApp.RULER_WITHDRAW_UP_LIMIT)
						{
							attempts = 0;
						}
					}
					else if (freeCount <= GameApp.RULER_FREE_UP_LIMIT && (int)ConfigLogic.Config.taskRule["RulerFree"].GetValue(candidate) <= GameApp.RULER_FREE_UP_LIMIT)
					{
						attempts = 0;
					}
					if (attempts++ >= 30)
					{
						gaveUp = true;
						break;
					}
					ConfigLogic.Config.taskRule[ruleKey].Add(candidate, -1);
					ConfigLogic.Config.taskRule[ruleKey].Add(candidate, 0);
				}
				while (GameApp.BALL_ALL[candidate].rulerTimes.value < 0 || GameApp.BALL_ALL[candidate].rulerTimes.value >= 5 || (GameApp.BALL_ALL[candidate].rulerTimes.value == 0 && reward[0] != 4));
				if (gaveUp)
				{
					continue;
				}
				if (reward[0] == 4)
				{
					if (ballIndex >= reward[1])
					{
						ballIndex++;
					}
				}
				else
				{
					if (ballIndex == 0)
					{
						ballIndex = 5;
					}
					if (ballIndex >= reward[1])
					{
						ballIndex++;
					}
				}
				ConfigLogic.Config.ballAllRule.Add(ballIndex);
			}
			if (reward[0] == 4)
			{
				base.withdraw.Value += GameApp.PRODUCT[reward[0]][reward[1]];
				ConfigLogic.Config.withdrawCount = base.withdraw.Value;
			}
		}, true);
	}

	private void OnClick_NoAds()
	{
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
		SDKManager.AdCommonPlaceType = AD_COMMON_PLACE_TYPE.Gift_3;
		SDKManager.OpenRewardAd(OnCompleteAdInterstitial, OnClosedAdInterstitial);
	}

	private void OnCompleteAdInterstitial(bool success)
	{
		if (success)
		{
			btnAd.Buy(null, delegate
			{
				OnClick_Close();
			}, null);
		}
	}

	private void OnClosedAdInterstitial()
	{
		SDKManager.SetPlatformPause(pause: false);
	}
}
