using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	/// <summary>
	/// The game's ads, kept across scenes. Init starts the ad service a device build uses (AdMob) with the ad options and the
	/// no-ads state of the NO_ADS binding, and hands each later change of it on. Banner, interstitial and rewarded video go
	/// through the service. An ad type whose cool time (option "&lt;type&gt;cooltime", seconds) has not passed since it was
	/// last shown is in cool time.
	/// </summary>
	public sealed class AdControl : SingletonMB<AdControl>
	{
		public enum AdState
		{
			Requesting,
			NotLoaded,
			Loaded,
			Opened,
			Rewarded
		}

		public enum AdType
		{
			Banner,
			Interstitial,
			RewardVideo
		}

		private AdServiceImpl impl;

		private IDataProvider<bool> noAds;

		private Dictionary<string, string> options;

		private readonly Dictionary<AdType, float> shownTimes = new Dictionary<AdType, float>();

		public AdServiceImpl service
		{
			get
			{
				return this.impl;
			}
		}

		public static bool isNoAds
		{
			get
			{
				return ((IDataProvider<bool>)DataContext.Instance.GetData(BindingDataType.NO_ADS)).Value;
			}
		}

		public int gdpr { get; private set; }

		public float bannerHeight { get; private set; }

		public void Init(Dictionary<string, string> options, Action<bool> onInitialized = null)
		{
			if (this.impl != null)
			{
				if (onInitialized != null)
				{
					onInitialized(true);
				}
				return;
			}
			this.options = options;
			int gdpr;
			this.gdpr = (options.ContainsKey("gdpr") && int.TryParse(options["gdpr"], out gdpr)) ? gdpr : 0;
			this.noAds = (IDataProvider<bool>)DataContext.Instance.GetData(BindingDataType.NO_ADS);
			this.noAds.onValueChanged += this.OnNoAdsChanged;
#if UNITY_EDITOR
			this.impl = new AdServiceEditor();
#else
			this.impl = new AdServiceAdmob();
#endif
			this.impl.Init(options, this.noAds.Value, false, true, onInitialized);
		}

		private void OnDestroy()
		{
			if (this.noAds != null)
			{
				this.noAds.onValueChanged -= this.OnNoAdsChanged;
			}
		}

		private void OnNoAdsChanged(IDataProvider provider)
		{
			this.impl.SetNoAdsPurchased(this.noAds.Value);
		}

		public bool IsInCooltime(AdType type)
		{
			float shownTime;
			float coolTime;
			string key = type.ToString().ToLower() + "cooltime";
			return this.shownTimes.TryGetValue(type, out shownTime) && this.options != null && this.options.ContainsKey(key)
				&& float.TryParse(this.options[key], out coolTime) && Time.unscaledTime - shownTime < coolTime;
		}

		public void OnShown(AdType type)
		{
			this.shownTimes[type] = Time.unscaledTime;
		}

		public void ShowBanner(bool forceReload = false)
		{
			if (this.impl != null)
			{
				this.impl.ShowBanner(forceReload);
			}
		}

		public void HideBanner(bool forceDestroy = false)
		{
			if (this.impl != null)
			{
				this.impl.HideBanner(forceDestroy);
			}
		}

		public bool isVisibleBanner
		{
			get
			{
				return this.impl != null && this.impl.isVisibleBanner;
			}
		}

		public bool CanShowInterstitial()
		{
			return this.impl != null && this.impl.CanShowInterstitial();
		}

		public void ShowInterstitial(Action<bool> onComplete = null)
		{
			if (this.impl == null)
			{
				if (onComplete != null)
				{
					onComplete(false);
				}
				return;
			}
			this.impl.ShowInterstitial(onComplete);
		}

		public bool CanShowRewardVideo()
		{
			return this.impl != null && this.impl.CanShowRewardVideo();
		}

		public void ShowRewardVideo(Action<bool> onComplete = null)
		{
			if (this.impl == null)
			{
				if (onComplete != null)
				{
					onComplete(false);
				}
				return;
			}
			this.impl.ShowRewardVideo(success =>
			{
				if (success)
				{
					AchieveHelper.WatchAd();
				}
				if (onComplete != null)
				{
					onComplete(success);
				}
			});
		}

		public void onBannerShowCallback(float height)
		{
			this.bannerHeight = height;
		}

		public void onBannerLoadFailedCallback()
		{
			this.bannerHeight = 0f;
		}

		public void onInterstitialLoadCallback()
		{
			Debug.Log("[AdControl] interstitial ready");
		}

		public void onRewardLoadCallback()
		{
			Debug.Log("[AdControl] reward video ready");
		}
	}
}
