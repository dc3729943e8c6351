/*
 * Tests of the ad and purchase flows run inside the hosted engine: each test starts ads as the
 * splash flow does, builds a shop scene around one buy widget, or calls the purchase and analytics
 * helpers directly. Results are checked through the payment callbacks, the data bindings, the
 * panels left open and the captured log. The constructor hooks Application.logMessageReceived so
 * every message lands in log, and the explicit Dispose unhooks it before the base cleanup resets
 * the engine. Store payment is switched on by replacing the static PurchasingHost.pays, and a
 * finally block always sets it back to refusing so later steps and tests see a store that
 * declines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Qualetro.Tests
{
    public class AdsPurchaseTests : EngineTest, IDisposable
    {
        /// <summary>
        /// Every logged message in arrival order; assertions read its last entry, count exact
        /// matches or search it.
        /// </summary>
        private readonly List<string> log = new List<string>();

        /// <summary>
        /// Runs after the base constructor has reset the engine and pointed the data folder at a
        /// fresh directory, so only this test's messages are captured.
        /// </summary>
        public AdsPurchaseTests()
        {
            Application.logMessageReceived += OnLog;
        }

        /// <summary>
        /// Because the class lists IDisposable again, this explicit method is what xUnit calls, in
        /// place of the base's public Dispose, which it then calls itself.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Unhooks first so the handler and this instance's list do not outlive the test.
            Application.logMessageReceived -= OnLog;
            Dispose();
        }

        private void OnLog(string message, string trace, LogType type) => log.Add(message);

        /// <summary>
        /// Casts the untyped entry for the key to its typed provider, so T must match the type the
        /// entry was registered with or the cast throws.
        /// </summary>
        private static IDataProvider<T> Data<T>(string key) => (IDataProvider<T>)DataContext.Instance.GetData(key);

        // The ads as the splash flow starts them, with no-ads not bought.
        private static AdControl StartAds()
        {
            // No-ads must be false before the ad manager starts; the banner test shows that
            // setting it true hides the banner and refuses interstitials.
            Data<bool>(BindingDataType.NO_ADS).SetValue(false);
            AchieveHelper.Init();
            GoogleMobileAdsManager.Instance.Init(null);
            // A tenth of a second of engine time lets the startup work run before callers use
            // AdControl.Instance.
            EngineHost.RunSeconds(0.1f);
            return AdControl.Instance;
        }

        // A buy widget of the given form in a scene under the panel navigation, set up for the product; its payments go to paid.
        private static T LoadShop<T>(ProductInfo product, List<bool> paid) where T : WidgetProductBuy
        {
            T widget = null;
            EngineHost.RegisterScene("Shop", () =>
            {
                // The widget sits under a UINavigationController so the panels it opens, such as
                // need_coin or store_loading, have a navigation to open on.
                GameObject root = new GameObject("navigationController", typeof(UINavigationController));
                GameObject go = new GameObject("Buy");
                go.transform.SetParent(root.transform, false);
                widget = go.AddComponent<T>();
                // Fills the widget's serialized fields as a scene would, naming the panel ids for
                // too few coins and for waiting on the store.
                JsonUtility.FromJsonOverwrite("{\"notEnoughPanelType\":\"need_coin\",\"storeWaitingPanelType\":\"store_loading\"}", widget);
            });
            EngineHost.LoadScene("Shop");
            // btnBuy is looked up only after the scene has loaded; it gets a BoxCollider, and a
            // frame runs before Init.
            widget.transform.Find("btnBuy").gameObject.AddComponent<BoxCollider>();
            EngineHost.RunFrame();
            // paid.Add is the result callback, so each answered purchase appends its success flag
            // in order.
            widget.Init(product, "shop", null, paid.Add);
            return widget;
        }

        /// <summary>
        /// Delivers OnClick straight to btnBuy, as a tap would, without any hit testing.
        /// </summary>
        private static void Press(WidgetProductBuy widget) => UICamera.Notify(widget.transform.Find("btnBuy").gameObject, "OnClick", null);

        private static string Label(WidgetProductBuy widget, string name) => widget.transform.Find(name).GetComponent<UILabel>().text;

        [Fact]
        public void AdPressShowsARewardedVideoAndPaysOnceOnCompletion()
        {
            StartAds();
            List<bool> paid = new List<bool>();
            WidgetProductBuyAd widget = LoadShop<WidgetProductBuyAd>(new ProductInfo { type = ProductItemType.coin, amount = 100, price = Money.DEFAULT_PRICE_AD }, paid);
            Assert.Equal("100", Label(widget, "lblCount"));

            // The press starts a rewarded video: nothing is paid yet and the widget stays disabled
            // until the video ends.
            Press(widget);
            Assert.Empty(paid);
            Assert.False(widget.isEnabled);
            // 45 seconds of engine time lets the video finish; the reward then pays true exactly
            // once and re-enables the widget.
            EngineHost.RunSeconds(45f);
            Assert.Equal(new[] { true }, paid);
            Assert.True(widget.isEnabled);
            Assert.Single(log, "[GoogleMobileAds] rewarded ad rewardvideo shown");
        }

        [Fact]
        public void CoinPressSpendsThePriceOrOpensNeedCoinWhenShort()
        {
            // 600 coins against a price of 500: the first press leaves 100 and pays true; the
            // second finds 100 < 500, changes nothing, adds no callback and opens need_coin.
            Data<int>(BindingDataType.COIN).SetValue(600);
            List<bool> paid = new List<bool>();
            WidgetProductBuyMoney widget = LoadShop<WidgetProductBuyMoney>(new ProductInfo { type = ProductItemType.unit, amount = 1, price = new Money { type = MoneyType.coin, amount = 500 } }, paid);
            Assert.Equal("500", Label(widget, "lblPrice"));

            Press(widget);
            Assert.Equal(100, Data<int>(BindingDataType.COIN).Value);
            Assert.Equal(new[] { true }, paid);
            Press(widget);
            Assert.Equal(100, Data<int>(BindingDataType.COIN).Value);
            Assert.Equal(new[] { true }, paid);
            Assert.IsType<PanelNeedCoin>(UnityEngine.Object.FindObjectOfType<UINavigationController>().topPanel);
        }

        [Fact]
        public void CashAndNoAdsPurchasesAnswerUnpaidUnlessTheStorePays()
        {
            AdControl ads = StartAds();
            List<bool> paid = new List<bool>();
            WidgetProductBuyCash widget = LoadShop<WidgetProductBuyCash>(new global::StoreProductInfo { type = ProductItemType.coin, amount = 1000, price = Money.DEFAULT_PRICE_CASH, storeProductId = "coin_1", localizedPrice = "$2.99" }, paid);
            Assert.Equal("$2.99", Label(widget, "lblPrice"));

            // With the store refusing, the press opens the store-loading panel with its failed
            // widget shown and answers false.
            Press(widget);
            PanelStoreLoading waiting = UnityEngine.Object.FindObjectOfType<PanelStoreLoading>();
            Assert.True(waiting.transform.Find("widFailed").gameObject.activeSelf);
            Assert.Equal(new[] { false }, paid);
            // A refused no-ads Buy answers false and Restore answers true, yet NO_ADS stays false
            // and nothing is left pending.
            PurchaseControl.Instance.Buy(ProductIds.PID_NO_ADS, paid.Add);
            PurchaseControl.Instance.Restore(paid.Add);
            Assert.Equal(new[] { false, false, true }, paid);
            Assert.False(Data<bool>(BindingDataType.NO_ADS).Value);
            Assert.Empty(G.pendingPurchases);

            // Every product is paid for during this one Buy only; the finally block restores
            // refusal even if Buy throws.
            PurchasingHost.pays = product => true;
            try
            {
                PurchaseControl.Instance.Buy(ProductIds.PID_NO_ADS, paid.Add);
            }
            finally
            {
                PurchasingHost.pays = product => false;
            }
            // A paid no-ads purchase answers true, sets NO_ADS, hides the banner and makes
            // interstitials refused.
            Assert.True(paid.Last());
            Assert.True(Data<bool>(BindingDataType.NO_ADS).Value);
            Assert.False(ads.isVisibleBanner);
            Assert.False(ads.CanShowInterstitial());
        }

        [Fact]
        public void APaidCoinPackOpensCompleteBuyWhoseCloseBurstsTheLabelUpToTheNewBalance()
        {
            StartAds();
            global::StoreProductInfo pack = new global::StoreProductInfo { type = ProductItemType.coin, amount = 1000, price = Money.DEFAULT_PRICE_CASH, storeProductId = "coin_1" };
            WidgetProductBuyCash widget = LoadShop<WidgetProductBuyCash>(pack, new List<bool>());
            // Names complete_buy as the panel shown after a paid purchase.
            JsonUtility.FromJsonOverwrite("{\"completeFeedbackPanelType\":\"complete_buy\"}", widget);
            Data<int>(BindingDataType.COIN).SetValue(50);
            // Init again, now with a callback that adds pack.amount to COIN, so a paid press moves
            // the balance 50 → 1050.
            widget.Init(pack, "shop", null, success => Data<int>(BindingDataType.COIN).SetValue(Data<int>(BindingDataType.COIN).Value + pack.amount));
            PurchasingHost.pays = product => true;
            try
            {
                Press(widget);
            }
            finally
            {
                PurchasingHost.pays = product => false;
            }
            EngineHost.RunFrame();
            PanelCompleteBuy panel = UnityEngine.Object.FindObjectOfType<PanelCompleteBuy>();
            UILabel coins = panel.transform.Find("widCoinBurst/lblCoin").GetComponent<UILabel>();
            // The burst label opens at the old balance; the no-ads widget stays hidden for a coin
            // pack.
            Assert.Equal("50", coins.text);
            Assert.False(panel.transform.Find("widNoAds").gameObject.activeSelf);

            UICamera.Notify(panel.transform.Find("btnClose").gameObject, "OnClick", null);
            // After the close, three seconds let the label count up to 50 + 1000 = 1050 and the
            // panel go away.
            EngineHost.RunSeconds(3f);
            Assert.Equal("1050", coins.text);
            Assert.Null(UnityEngine.Object.FindObjectOfType<PanelCompleteBuy>());
        }

        [Fact]
        public void InterstitialShowsOutsideItsCoolTimeAndNotWithNoAdsBannerShowsAndHides()
        {
            // The first banner waits out its delay: a hide meanwhile drops its request, the next show makes it.
            Data<bool>(BindingDataType.NO_ADS).SetValue(false);
            GoogleMobileAdsManager.Instance.Init(null);
            // Runs frames until the first banner has waited out its delay and become visible.
            while (!AdControl.Instance.isVisibleBanner)
            {
                EngineHost.RunFrame();
            }
            AdControl.Instance.HideBanner();
            EngineHost.RunSeconds(0.1f);
            // The hide a tenth of a second later must have stopped any request line from being
            // logged.
            Assert.DoesNotContain(log, line => line.EndsWith("バナー リクエスト"));
            AdControl.Instance.ShowBanner();

            // Starting ads again leaves the banner visible at a height of 50; hide and show each
            // log their own line, the show taking effect after a frame.
            AdControl ads = StartAds();
            Assert.True(ads.isVisibleBanner);
            Assert.Equal(50f, ads.bannerHeight);
            ads.HideBanner();
            Assert.False(ads.isVisibleBanner);
            Assert.Equal("[GoogleMobileAds] banner banner hidden", log.Last());
            ads.ShowBanner();
            EngineHost.RunFrame();
            Assert.True(ads.isVisibleBanner);
            Assert.Equal("[GoogleMobileAds] banner banner shown", log.Last());

            // Offline, the caller still hears that no ad was shown.
            List<bool> offline = new List<bool>();
            // Offline, both the interstitial and the rewarded video answer false within two
            // frames; reachability is restored before the assertion so the later steps run online.
            Application.internetReachability = NetworkReachability.NotReachable;
            ads.ShowInterstitial(offline.Add);
            ads.ShowRewardVideo(offline.Add);
            EngineHost.RunFrames(2);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Assert.Equal(new[] { false, false }, offline);

            List<bool> results = new List<bool>();
            // With NO_ADS true the banner is hidden and the interstitial answers false.
            Data<bool>(BindingDataType.NO_ADS).SetValue(true);
            Assert.False(ads.isVisibleBanner);
            ads.ShowInterstitial(results.Add);
            EngineHost.RunFrame();
            Data<bool>(BindingDataType.NO_ADS).SetValue(false);
            // The first interstitial with ads back on shows; the second, one frame later, falls
            // inside the cool time and answers false.
            ads.ShowInterstitial(results.Add);
            EngineHost.RunFrame();
            ads.ShowInterstitial(results.Add);
            EngineHost.RunFrame();
            // Sixty seconds of engine time is enough to pass the cool time, so the fourth call
            // shows; results read false, true, false, true, with two shown lines.
            EngineHost.RunSeconds(60f);
            ads.ShowInterstitial(results.Add);
            EngineHost.RunFrame();
            Assert.Equal(new[] { false, true, false, true }, results);
            Assert.Equal(2, log.Count(line => line == "[GoogleMobileAds] interstitial interstitial shown"));
        }

        [Fact]
        public void GameAndPurchaseReportsReachTheAnalyticsLogWithTheirParameters()
        {
            // The example program's scenes are registered and the splash scene loaded before any
            // report.
            Example.Program.RegisterScenes();
            EngineHost.LoadScene(SceneType.SPLASH);
            // Two bombs appear as bomb=2 in the start and buy reports; each report ends with the
            // account id.
            Data<int>(BindingDataType.ITEM_BOMB).SetValue(2);
            string account = "account_id=" + PlayerData.MID;

            AnalyticHelper.ReportGameStart(GameMode.Stage, 3);
            AnalyticHelper.ReportGameClear(GameMode.Stage, 3);
            AnalyticHelper.ReportGameFail(GameMode.Default, 4);
            AnalyticHelper.ReportBuy(new global::StoreProductInfo { type = ProductItemType.coin, amount = 100, price = Money.DEFAULT_PRICE_CASH, storeProductId = "coin_1" }, AnalyticHelper.BuyLocations.shop);
            // Start and buy lines carry more fields between bomb and the account, so they are
            // matched by prefix and suffix; clear and fail lines are compared whole.
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] STAGE_START mode=Stage, difficult=0, currentStage=3, bomb=2, ") && line.EndsWith(account));
            Assert.Contains("[FirebaseAnalytics] STAGE_CLEAR mode=Stage, difficult=0, currentStage=3, " + account, log);
            // The fail report for Default mode carries no currentStage field.
            Assert.Contains("[FirebaseAnalytics] STAGE_FAIL mode=Default, difficult=0, " + account, log);
            // DEFAULT_PRICE_CASH is reported as product_price=300, with product_type=cash and the
            // location name.
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] buy product_name=coin, product_id=coin_1, product_count=100, product_price=300, product_type=cash, location=shop, bomb=2, ") && line.EndsWith(account));
        }
    }
}
