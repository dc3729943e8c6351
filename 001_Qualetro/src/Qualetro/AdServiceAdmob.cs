using UnityEngine;
using System;
using System.Numerics;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;


namespace Qualetro
{

	/// <summary>
	/// AdMob を使った実装クラス
	/// </summary>
	public sealed class AdServiceAdmob : AdServiceImpl
	{
		private Dictionary<string, string> options;
		private bool isPurchasedNoAds;
		private string deviceId;

		private bool bannerReady;
		private bool bannerVisible;
		private BannerView banner;
		private int bannerAvailableTime;
		private bool isPastBannerDelay;
		private Task taskLazyShowBanner;
		private AdBannerPositionType adBannerPositionType;

		private Task interstitialTask;
		private List<AdControl.AdState> interstitialStates;
		private bool interstitialCompleted;
		private Action<bool> onCloseInterstitialAd;
		private InterstitialAd interstitial;
		private bool checkInterstitialTimeout;
		private int interstitialLoadTimeout;
		private float interstitialLoadStartedTime;

		private Task videoTask;
		private List<AdControl.AdState> videoStates;
		private bool videoRewarded;
		private Task videoRewardTask;
		private Action<bool> onCloseRewardVideoAd;
		private RewardedAd video;
		private bool checkVideoTimeout;
		private int videoLoadTimeout;
		private float videoLoadStartedTime;

		/// <summary>
		/// SDK 初期化完了イベントを受け取ったかどうかのフラグ
		/// </summary>
		public override bool isInited { get; protected set; }


		/// <summary>
		/// GDPR への同意状態を反映させる
		/// </summary>
		/// <param name="confirm">同意しているなら true、そうでないなら false</param>
		public override void SetGDPRConsent(bool confirm)
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			base.SetGDPRConsent(confirm);
#endif
		}


		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="options">プラットフォーム別の ID 等のデータ</param>
		/// <param name="checkGDPRConsent">GDPR 同意状態をチェックするなら true</param>
		/// <param name="autoFetch">広告を自動で事前リクエスト（プリロード）するなら true</param>
		public override void Init(Dictionary<string, string> options, bool isPurchasedNoAds = false, bool checkGDPRConsent = false, bool autoFetch = true, Action<bool> onInitialized = null)
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			if (this.isInited || options == null || options.Count == 0)
			{
				return;
			}

			this.options = options;

			this.SetNoAdsPurchased(isPurchasedNoAds);
			// 初期化完了前に全広告の表示要求が来てたら非表示にする
			this.HideBanner(forceDestroy: true);
			this.CancelInterstitial();
			this.CancelRewardVideo();

			// Initialize the Google Mobile Ads SDK.
			MobileAds.Initialize(initStatus =>
			{
				this.isInited = true;
				
				int n = 1;
				for (; ; ++n)
				{
					string key = "jpid" + n.ToString();
					if (!this.options.ContainsKey(key) || options[key] == "0") break;
				}
				this.interstitialLoadTimeout = 8 + (n * 3);
				this.videoLoadTimeout = 11 + (n * 3);

				if (options.ContainsKey("jpid"))
				{
					string ids = DecodeCrossPromotionUnitId(options["jpid"]);
					if (!string.IsNullOrWhiteSpace(ids)) this.options["id"] = ids;
				}

				log("[JP]initialized timeout: i," + this.interstitialLoadTimeout + ", v," + this.videoLoadTimeout + ", options: " + MiniJSON.Json.Serialize(this.options));

				if (this.isPurchasedNoAds)
				{
					// 広告を読み込まない状態で使用想定（この状態ではバナー表示ができない）
					if (onInitialized != null) onInitialized(true);
					return;
				}

				this.GetDeviceId(did =>
				{
					this.deviceId = did;
					Action logDeviceId = () =>
					{
						string message = (options.ContainsKey("test_device_placement")) ? options["test_device_placement"] : "test_device_placement";
						this.Log(string.Format("<color=red>{0}</color> CID: {1}", message, this.GetTestDeviceId()));
					};
					if (checkGDPRConsent)
					{
						// GDPR 対応
						logDeviceId();
						this.AsyncCheckGDPRConsent(onInitialized);
					}
					else
					{
						if (onInitialized != null) onInitialized(true);
						if (autoFetch)
						{
							this.FetchAll();
						}
						this.ShowBanner();
					}
				});
			});
#endif
		}


		/// <summary>
		/// 広告無し購入済みかどうか
		/// </summary>
		/// <param name="purchased">購入済みなら true、そうでないなら false</param>
		public override void SetNoAdsPurchased(bool purchased)
		{
			this.isPurchasedNoAds = purchased;
			if (purchased && this.isVisibleBanner)
			{
				this.HideBanner(forceDestroy: true);
			}
		}


		/// <summary>
		/// テストスイートを開く
		/// </summary>
		public override void OpenTestSuite()
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			if (!this.isInited)
			{
				return;
			}
#endif
		}


		#region utilities ---


		/// <summary>
		/// 広告リクエストオブジェクトを作成
		/// </summary>
		/// <returns>広告リクエストオブジェクト</returns>
		private AdRequest CreateAdRequest()
		{
			AdRequest.Builder builder = new AdRequest.Builder();

#if DEBUG
			builder.AddTestDevice(this.GetTestDeviceId());
#endif

#if UNITY_ANDROID || UNITY_IOS
			// パーソナライズド広告 - 消してはいけない
			builder.AddExtra("npa", "0");
#else
			// 非パーソナライズド広告
			builder.AddExtra("npa", "1");
#endif

			AdRequest request = builder.Build();
			return request;
		}


		/// <summary>
		/// テスト端末 ID を取得
		/// </summary>
		/// <returns></returns>
		private string GetTestDeviceId()
		{
#if UNITY_ANDROID
			return AdRequest.TestDeviceSimulator;
#else
#if UNITY_EDITOR
			return AdRequest.TestDeviceSimulator;
#else
			return AdRequest.TestDeviceSimulator;
#endif
#endif
		}


		#endregion ------ utilities


		#region banner ------


		/// <summary>
		/// バナー表示切り替えフラグ
		/// </summary>
		public override bool isVisibleBanner
		{
			get
			{
				return this.bannerVisible;
			}
		}


		/// <summary>
		/// 初回にバナーを表示する場合の遅延時間（秒）
		/// </summary>
		public override void SetFirstBannerDelay(int duration)
		{
			this.bannerAvailableTime = duration;
		}


		/// <summary>
		/// バナー表示位置
		/// </summary>
		/// <param name="position">画面上段なら top、下段なら bottom</param>
		public override void SetBannerPosition(AdBannerPositionType position)
		{
			this.adBannerPositionType = position;
		}


		/// <summary>
		/// バナー表示
		/// </summary>
		public override void ShowBanner(bool forceReload = false)
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			if (!this.isInited || this.isPurchasedNoAds)
			{
				return;
			}

			this.bannerVisible = true;

			if (forceReload)
			{
				this.bannerReady = false;
			}

			if (!forceReload && this.bannerReady && this.banner != null)
			{
				this.banner.Show();
				this.StartAfterNextFrame(this.AdControl.onBannerShowCallback, this.banner.GetHeightInPixels());
				return;
			}

			if (this.banner != null)
			{
				this.banner.Destroy();
				this.banner = null;
			}

			this.HideBanner();
			this.bannerVisible = true;

			if (this.taskLazyShowBanner != null)
			{
				this.StopCoroutine(taskLazyShowBanner);
				this.taskLazyShowBanner = null;
			}
			this.taskLazyShowBanner = this.StartCoroutine(this.LazyShowBanner());
#endif
		}


		/// <summary>
		/// リクエスト制限を避けるために初期化直後にバナーをリクエストしないようにする
		/// </summary>
		private IEnumerator LazyShowBanner()
		{
			if (!this.isPastBannerDelay)
			{
				yield return new WaitForSeconds(this.bannerAvailableTime);
				this.isPastBannerDelay = true;
			}
			this.CreateBanner();
			this.taskLazyShowBanner = null;
		}


		/// <summary>
		/// バナー非表示
		/// </summary>
		public override void HideBanner(bool forceDestroy = false)
		{
			this.bannerVisible = false;
			if (this.taskLazyShowBanner != null)
			{
				this.StopCoroutine(taskLazyShowBanner);
				this.taskLazyShowBanner = null;
			}
			if (this.banner != null)
			{
				this.banner.Hide();
				if (forceDestroy)
				{
					this.DestroyBanner();
				}
			}
		}


		/// <summary>
		/// バナーオブジェクト作成
		/// </summary>
		/// <remarks>
		/// 高さは 自分で要求した AdSize.Banner.Height と違うものが返ってくるので注意。
		/// 縦画面 50 横画面 32 という値だった。
		/// </remarks>
		private void CreateBanner()
		{
			this.banner = new BannerView(this.options["bannerunitid"], AdSize.Banner, this.adBannerPositionType.ToBannerPosition());

			// 広告コールバック イベントハンドラ追加
			this.LogInfo("バナー リクエスト");
			this.banner.OnAdLoaded += this.OnBannerLoaded;
			this.banner.OnAdFailedToLoad += this.OnBannerFailedToLoad;
			this.banner.OnAdOpening += this.OnBannerOpened;
			this.banner.LoadAd(this.CreateAdRequest());
		}



		/// <summary>
		/// バナーオブジェクト 破棄
		/// </summary>
		private void DestroyBanner()
		{
			if (this.banner != null)
			{
				this.banner.Destroy();
				this.banner = null;
				this.bannerReady = false;
			}
		}


		/// <summary>
		/// バナー広告 読み込んだ時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnBannerLoaded(object sender, EventArgs args)
		{
			this.LogInfo("バナー SUCCESS!");

			this.bannerReady = true;
			if (this.bannerVisible)
			{
				this.banner.Show();
				this.StartAfterNextFrame(this.AdControl.onBannerShowCallback, this.banner.GetHeightInPixels());
				this.LogInfo(string.Format("バナーを表示 サイズ取得: {0} x {1}", banner.GetWidthInPixels(), banner.GetHeightInPixels()));
			}
		}


		/// <summary>
		/// バナー広告 リクエスト失敗した時
		/// </summary>
		/// <remarks>
		/// リクエスト失敗後に Destroy() を呼び出しても何もシステムイベントは発生しないので呼ぼうとしてはいけない
		/// </remarks>
		/// <param name="sender">送信元</param>
		/// <param name="args">エラー情報</param>
		private void OnBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			this.warning_log("BANNER LOAD FAILED", args.Message);
			this.AdControl.onBannerLoadFailedCallback();
		}


		/// <summary>
		/// バナー広告 タップされてオープンした時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnBannerOpened(object sender, EventArgs args)
		{
			this.LogInfo("BANNER TAPPED!");
		}


		#endregion ------ banner


		#region interstitial ------


		/// <summary>
		/// インステ リクエストタイムアウトしたかどうか
		/// </summary>
		public override bool isRequestInterstitialTimeout { get; protected set; }


		/// <summary>
		/// インステ表示
		/// </summary>
		/// <param name="onComplete">広告が完了したら呼ばれる</param>
		public override void ShowInterstitial(Action<bool> onComplete = null, int timeout = 10)
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			if (base.ShowInterstitialBase(onComplete, timeout))
			{
				if (UnityEngine.Device.Application.internetReachability == NetworkReachability.NotReachable)
				{
					base.AsyncResponsePreProcess(() => { if (onComplete != null) onComplete(false); });
					return;
				}

				this.interstitialStates = new List<AdControl.AdState>();
				this.interstitialStates.Add(AdControl.AdState.Requesting);
				this.interstitialCompleted = false;

				this.isRequestInterstitialTimeout = false;

				// コールバック設定
				this.onCloseInterstitialAd = success =>
				{
					this.LogInfo("ON INTERSTITIAL CLOSED - " + success + " " + this.interstitialCompleted);
					base.AsyncResponsePreProcess(() =>
					{
						if (onComplete != null) onComplete(success);
					});
					this.interstitialCompleted = true;
				};

				// インタースティシャルオブジェクト作成
				this.DestroyInterstitial();
				this.CreateInterstitial();
			}
#endif
		}


		/// <summary>
		/// インステ表示（キャンセル）
		/// </summary>
		public override void CancelInterstitial()
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			base.CancelInterstitialBase();
			this.DestroyInterstitial();
			this.isFetchInterstitialRunning = false;
#endif
		}


		/// <summary>
		/// インステのリクエストだけ行い、後で呼ばれる AdControl.ShowInterstitial() に備える
		/// </summary>
		public override void FetchInterstitial()
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			if (!this.isInited || this.isPurchasedNoAds || this.IsLoadedInterstitial())
			{
				base.FetchInterstitialBase();
			}
			else
			{
				this.FetchInterstitialBase(() =>
				{
					// 遅いスマートフォンでは、広告端末を利用できるのが遅いことがあります。表示を試みるように変更しました。
					this.isLoadedInterstitial = true;
					this.AdControl.onInterstitialLoadCallback();
				});
			}
#endif
		}


		/// <summary>
		/// インタースティシャルを事前に準備する必要があるかどうか
		/// </summary>
		/// <returns>ロードされていないならtrue</returns>
		private bool IsLoadedInterstitial()
		{
#if DISABLE_IRON_SOURCE
			return false;
#else
			return this.interstitial == null || !this.interstitial.IsLoaded();
#endif
		}


		/// <summary>
		/// インタースティシャル リクエスト発行
		/// </summary>
		private void CreateInterstitial()
		{
			if (this.interstitial == null)
			{
				this.interstitial = new InterstitialAd(this.options["id"]);

				// 広告コールバック イベントハンドラ追加
				this.LogInfo("インステ リクエスト");
				this.interstitial.OnAdLoaded += this.OnInterstitialLoaded;
				this.interstitial.OnAdFailedToLoad += this.OnInterstitialFailedToLoad;
				this.interstitial.OnAdOpening += this.OnInterstitialOpened;
				this.interstitial.OnAdClosed += this.OnInterstitialClosed;
				this.interstitial.LoadAd(this.CreateAdRequest());

				this.StartCheckInterstitialEvents();
			}

			this.interstitialLoadStartedTime = Time.realtimeSinceStartup;
		}



		/// <summary>
		/// インタースティシャルオブジェクト 破棄
		/// </summary>
		private void DestroyInterstitial()
		{
			if (this.interstitial != null)
			{
				this.ChangeInterstitialState(AdControl.AdState.NotLoaded);
				this.interstitial.Destroy();
				this.interstitial = null;

				this.StopCheckInterstitialEvents();
			}
		}


		/// <summary>
		/// インタースティシャル広告 読み込んだ時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnInterstitialLoaded(object sender, EventArgs args)
		{
			this.LogInfo("ON INTERSTITIAL LOADED!");
			if (UnityEngine.Device.Application.internetReachability != NetworkReachability.NotReachable)
			{
				this.ChangeInterstitialState(AdControl.AdState.Loaded);
				base.FetchInterstitialCompleted();
				if (this.onCloseInterstitialAd != null) this.interstitial.Show();
			}
		}


		/// <summary>
		/// インタースティシャル広告 リクエスト失敗した時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">エラー情報</param>
		private void OnInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			this.warning_log("INTERSTITIAL LOAD FAILED", args.Message);
			base.FetchInterstitialFailedToLoad();
		}


		/// <summary>
		/// インタースティシャル広告 オープンした時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnInterstitialOpened(object sender, EventArgs args)
		{
			this.LogInfo("ON INTERSTITIAL OPENED!");
			this.ChangeInterstitialState(AdControl.AdState.Opened);
			base.ShowInterstitialOpened();
		}


		/// <summary>
		/// インタースティシャル広告 クローズした時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnInterstitialClosed(object sender, EventArgs args)
		{
			this.LogInfo("ON INTERSTITIAL CLOSED!");
			this.CallInterstitialResult(true);
			this.StartCoroutine(this.DoCheckInterstitialEvents());
			this.ChangeInterstitialState(AdControl.AdState.NotLoaded);
		}


		private void StartCheckInterstitialEvents()
		{
			this.checkInterstitialTimeout = true;
		}


		private void StopCheckInterstitialEvents()
		{
			this.checkInterstitialTimeout = false;
		}


		/// <summary>
		/// インタースティシャル広告 呼ばれるはずのイベントが流れなかった時の緊急避難処理
		/// </summary>
		private IEnumerator DoCheckInterstitialEvents()
		{
			if (!this.interstitialCompleted)
			{
				yield return new WaitForSeconds(4);
				this.OnInterstitialClosed(null, null);
			}
		}


		private void ChangeInterstitialState(AdControl.AdState state)
		{
			this.interstitialStates.Add(state);
			this.log(this.interstitialStates.FormatList(item => item.ToString(), (ss) => string.Join(", ", ss)));
		}


		/// <summary>
		/// インステ結果（<see cref="ShowInterstitial"/>で指定したコールバック） 呼び出し
		/// </summary>
		/// <param name="success">成功したかどうか</param>
		private void CallInterstitialResult(bool success)
		{
#if !UNITY_EDITOR
			if (success)
			{
				AnalyticControl.TrackCustomEvent("jp_ad_view_admob_interstitial");
			}
#endif

			if (this.onCloseInterstitialAd != null)
			{
				this.onCloseInterstitialAd(success);
				this.onCloseInterstitialAd = null;
			}
		}


		#endregion ------ interstitial


		#region rewarded video ------


		/// <summary>
		/// リワード リクエストタイムアウトしたかどうか
		/// </summary>
		public override bool isRequestVideoTimeout { get; protected set; }


		/// <summary>
		/// リワード表示
		/// </summary>
		/// <param name="onComplete">広告が完了したら呼ばれる</param>
		public override void ShowRewardVideo(Action<bool> onComplete = null, int timeout = 10)
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			if (base.ShowVideoBase(onComplete, timeout))
			{
				if (UnityEngine.Device.Application.internetReachability == NetworkReachability.NotReachable)
				{
					this.AsyncResponsePreProcess(() => { if (onComplete != null) onComplete(false); });
					return;
				}

				this.videoStates = new List<AdControl.AdState>();
				this.videoStates.Add(AdControl.AdState.Requesting);
				this.videoRewarded = false;

				this.isRequestVideoTimeout = false;

				this.videoRewardTask = this.StartCoroutine(this.DoCheckRewardEvent());

				// コールバック設定
				this.onCloseRewardVideoAd = success =>
				{
					this.LogInfo("ON VIDEO CLOSED - " + success + " " + this.videoRewarded);
					this.AsyncResponsePreProcess(() =>
					{
						if (onComplete != null) onComplete(success);
					});
				};

				// リワードオブジェクト作成
				this.DestroyVideo();
				this.CreateVideo();
			}
#endif
		}


		/// <summary>
		/// リワード表示（キャンセル）
		/// </summary>
		public override void CancelRewardVideo()
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			this.DestroyVideo();
			this.isFetchVideoRunning = false;
			base.CancelVideoBase();
#endif
		}


		public override void FetchRewardVideo()
		{
#if DISABLE_IRON_SOURCE
			this.LogWarning("Shouldn't attempt to access while DISABLE_IRON_SOURCE is defined.");
			return;
#else
			if (!this.isInited || this.isPurchasedNoAds || this.IsLoadedVideo())
			{
				base.FetchVideoBase();
			}
			else
			{
				this.FetchVideoBase(() =>
				{
					// 遅いスマートフォンでは、広告端末を利用できるのが遅いことがあります。表示を試みるように変更しました。
					this.isLoadedVideo = true;
					this.AdControl.onRewardLoadCallback();
				});
			}
#endif
		}


		/// <summary>
		/// リワードを事前に準備する必要があるかどうか
		/// </summary>
		/// <returns>ロードされていないならtrue</returns>
		private bool IsLoadedVideo()
		{
#if DISABLE_IRON_SOURCE
			return false;
#else
			return this.video == null || !this.video.IsLoaded();
#endif
		}


		/// <summary>
		/// リワード リクエスト発行
		/// </summary>
		private void CreateVideo()
		{
			if (this.video == null)
			{
				this.video = new RewardedAd(this.options["rewardunitid"]);

				// 広告コールバック イベントハンドラ追加
				this.LogInfo("リワード リクエスト");
				this.video.OnAdLoaded += this.OnVideoLoaded;
				this.video.OnAdFailedToLoad += this.OnVideoFailedToLoad;
				this.video.OnAdOpening += this.OnVideoOpened;
				this.video.OnAdFailedToShow += this.OnVideoFailedToShow;
				this.video.OnUserEarnedReward += this.OnVideoEarnedReward;
				this.video.OnAdClosed += this.OnVideoClosed;
				this.video.LoadAd(this.CreateAdRequest());

				this.StartCheckVideoEvents();
			}

			this.videoLoadStartedTime = Time.realtimeSinceStartup;
		}



		/// <summary>
		/// リワードオブジェクト 破棄
		/// </summary>
		private void DestroyVideo()
		{
			if (this.video != null)
			{
				this.ChangeVideoState(AdControl.AdState.NotLoaded);
				this.video = null;

				this.StopCheckVideoEvents();
			}
		}


		/// <summary>
		/// リワード広告 読み込んだ時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnVideoLoaded(object sender, EventArgs args)
		{
			this.LogInfo("ON VIDEO LOADED!");
			this.ChangeVideoState(AdControl.AdState.Loaded);
			base.FetchVideoCompleted();
			if (this.onCloseRewardVideoAd != null) this.video.Show();
		}


		/// <summary>
		/// リワード広告 リクエスト失敗した時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">エラー情報</param>
		private void OnVideoFailedToLoad(object sender, AdErrorEventArgs args)
		{
			this.warning_log("VIDEO LOAD FAILED", args.Message);
			base.FetchVideoFailedToLoad();
		}


		/// <summary>
		/// リワード広告 オープンした時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnVideoOpened(object sender, EventArgs args)
		{
			this.LogInfo("ON VIDEO OPENED!");
			this.ChangeVideoState(AdControl.AdState.Opened);
			base.ShowVideoOpened();
		}


		/// <summary>
		/// リワード広告 失敗した時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">エラー情報</param>
		private void OnVideoFailedToShow(object sender, AdErrorEventArgs args)
		{
			this.warning_log("VIDEO FAILED TO SHOW");
		}


		/// <summary>
		/// リワード広告 ユーザーが報酬（視聴完了）を得た時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnVideoEarnedReward(object sender, Reward args)
		{
			this.LogInfo("ON VIDEO REWARDED!");
			this.ChangeVideoState(AdControl.AdState.Rewarded);
			this.videoRewarded = true;
		}


		/// <summary>
		/// リワード広告 クローズした時
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="args">イベント情報</param>
		private void OnVideoClosed(object sender, EventArgs args)
		{
			this.LogInfo("ON VIDEO CLOSED!");
			this.StartCoroutine(this.DoCheckVideoEvents());
			this.ChangeVideoState(AdControl.AdState.NotLoaded);
		}


		private void StartCheckVideoEvents()
		{
			this.checkVideoTimeout = true;
		}


		private void StopCheckVideoEvents()
		{
			this.checkVideoTimeout = false;
		}


		/// <summary>
		/// リワード広告 呼ばれるはずのイベントが流れなかった時の緊急避難処理
		/// </summary>
		private IEnumerator DoCheckVideoEvents()
		{
			if (!this.videoRewarded)
			{
				yield return new WaitForSeconds(4);
			}
			this.CallVideoResult(this.videoRewarded);
		}


		private void ChangeVideoState(AdControl.AdState state)
		{
			this.videoStates.Add(state);
			this.log(this.videoStates.FormatList(item => item.ToString(), (ss) => string.Join(", ", ss)));
		}


		/// <summary>
		/// リワード結果（<see cref="ShowRewardVideo"/>で指定したコールバック） 呼び出し
		/// </summary>
		/// <param name="success">成功したかどうか</param>
		private void CallVideoResult(bool success)
		{
			this.StopCheckRewardEvent();

#if !UNITY_EDITOR || DEBUG
			if (success)
			{
				AnalyticControl.TrackCustomEvent("jp_ad_view_admob_rewardvideo");
			}
#endif
			if (this.onCloseRewardVideoAd != null)
			{
				this.onCloseRewardVideoAd(success);
				this.onCloseRewardVideoAd = null;
			}
		}


		private void StartCheckRewardEvent()
		{
			this.isRequestVideoTimeout = true;
		}


		private void StopCheckRewardEvent()
		{
			if (this.videoRewardTask != null)
			{
				this.StopCoroutine(this.videoRewardTask);
				this.videoRewardTask = null;
			}
		}


		/// <summary>
		/// リワードビデオを視聴できない状態なのにミックスインされているビデオを表示してオートフェイル待ちになった時のための緊急避難処理
		/// </summary>
		private IEnumerator DoCheckRewardEvent()
		{
			this.isRequestVideoTimeout = false;
			yield return new WaitForSeconds(40);
			if (this.IsInCooltime(AdControl.AdType.RewardVideo)) yield break;
			this.OnVideoClosed(null, EventArgs.Empty);
		}


		#endregion ------ rewared video


	}
}
