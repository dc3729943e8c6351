using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class AdsPurchaseTests : EngineTest, IDisposable
    {
        private readonly List<string> log = new List<string>();

        public AdsPurchaseTests()
        {
            Application.logMessageReceived += OnLog;
        }

        void IDisposable.Dispose()
        {
            Application.logMessageReceived -= OnLog;
            Dispose();
        }

        private void OnLog(string message, string trace, LogType type) => log.Add(message);

        private static IDataProvider<T> Data<T>(string key) => (IDataProvider<T>)DataContext.Instance.GetData(key);

        // The ads as the splash flow starts them, with no-ads not bought.
        private static AdControl StartAds()
        {
            Data<bool>(BindingDataType.NO_ADS).SetValue(false);
            GoogleMobileAdsManager.Instance.Init(null);
            EngineHost.RunSeconds(0.1f);
            return AdControl.Instance;
        }

        [Fact]
        public void InterstitialShowsOutsideItsCoolTimeAndNotWithNoAdsBannerShowsAndHides()
        {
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

            List<bool> results = new List<bool>();
            Data<bool>(BindingDataType.NO_ADS).SetValue(true);
            Assert.False(ads.isVisibleBanner);
            ads.ShowInterstitial(results.Add);
            EngineHost.RunFrame();
            Data<bool>(BindingDataType.NO_ADS).SetValue(false);
            ads.ShowInterstitial(results.Add);
            EngineHost.RunFrame();
            ads.ShowInterstitial(results.Add);
            EngineHost.RunFrame();
            EngineHost.RunSeconds(60f);
            ads.ShowInterstitial(results.Add);
            EngineHost.RunFrame();
            Assert.Equal(new[] { false, true, false, true }, results);
            Assert.Equal(2, log.Count(line => line == "[GoogleMobileAds] interstitial interstitial shown"));
        }

        [Fact]
        public void GameAndPurchaseReportsReachTheAnalyticsLogWithTheirParameters()
        {
            Example.Program.RegisterScenes();
            EngineHost.LoadScene(SceneType.SPLASH);
            Data<int>(BindingDataType.ITEM_BOMB).SetValue(2);
            string account = "account_id=" + PlayerData.MID;

            AnalyticHelper.ReportGameStart(GameMode.Stage, 3);
            AnalyticHelper.ReportGameClear(GameMode.Stage, 3);
            AnalyticHelper.ReportGameFail(GameMode.Default, 4);
            AnalyticHelper.ReportBuy(new global::StoreProductInfo { type = ProductItemType.coin, amount = 100, price = Money.DEFAULT_PRICE_CASH, storeProductId = "coin_1" }, AnalyticHelper.BuyLocations.shop);
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] STAGE_START mode=Stage, difficult=0, currentStage=3, bomb=2, ") && line.EndsWith(account));
            Assert.Contains("[FirebaseAnalytics] STAGE_CLEAR mode=Stage, difficult=0, currentStage=3, " + account, log);
            Assert.Contains("[FirebaseAnalytics] STAGE_FAIL mode=Default, difficult=0, " + account, log);
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] buy product_name=coin, product_id=coin_1, product_count=100, product_price=300, product_type=cash, location=shop, bomb=2, ") && line.EndsWith(account));
        }
    }
}
