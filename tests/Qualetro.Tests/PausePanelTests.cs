/*
 * Drives the pause panel end to end. Each test builds the Game scene, opens the panel through the
 * HUD's pause button, then clicks its buttons by child path, stepping frames so panels can open
 * and close. Side effects that leave the process, such as vibration, opened addresses, ad,
 * analytics and social calls, are checked as lines in the captured Unity log. Settings are read
 * back through the data store, and store purchases are steered by swapping PurchasingHost's pays
 * delegate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Qualetro.Tests
{
    public class PausePanelTests : EngineTest
    {
        /// <summary>
        /// Filled by the handler the constructor attaches. xUnit builds a new instance for each
        /// test, so each test starts with an empty list.
        /// </summary>
        private readonly List<string> log = new List<string>();

        public PausePanelTests()
        {
            Application.logMessageReceived += OnLog;
        }

        private void OnLog(string message, string trace, LogType type) => log.Add(message);

        /// The ads started as the splash starts them, the Game scene as the start builds it, its stage started, and the pause
        /// panel opened by the HUD's pause button.
        private static PanelPause OpenPause()
        {
            // Cleared first, so that the later assertions on the flag reflect the panel opening.
            G.isPaused = false;
            AchieveHelper.Init();
            AdControl.Instance.Init(Constants.AD_OPTIONS);
            EngineHost.RegisterScene(SceneType.GAME, () => Example.Program.BuildGameScene());
            EngineHost.LoadScene(SceneType.GAME);
            EngineHost.RunFrames(2);
            PanelGame hud = Object.FindObjectOfType<PanelGame>();
            UICamera.Notify(hud.transform.Find("Pause/btnOpen").gameObject, "OnClick", null);
            EngineHost.RunFrames(2);
            return Object.FindObjectOfType<PanelPause>();
        }

        /// <summary>
        /// Sends OnClick the way a UI tap would, to the child found by path under the panel. A
        /// wrong path fails with a NullReferenceException, because Find returns null.
        /// </summary>
        private static void Click(Component panel, string button) => UICamera.Notify(panel.transform.Find(button).gameObject, "OnClick", null);

        /// <summary>
        /// The unboxing cast throws if the key does not hold a bool.
        /// </summary>
        private static bool Setting(string key) => (bool)DataContext.Instance.GetData(key).Value;

        [Fact]
        public void PauseFreezesThePlayItsTogglesChangeTheSettingsAndResumeGoesOn()
        {
            PanelPause pause = OpenPause();
            Assert.NotNull(pause);
            Assert.True(G.isPaused);
            Assert.DoesNotContain("Handheld.Vibrate", log);

            // Every setting starts on, so one click on each toggle turns it off.
            Click(pause, "btnSFX");
            Click(pause, "btnBGM");
            Click(pause, "btnVIBRATE");
            Assert.False(Setting(BindingDataType.SETTING_USE_SFX));
            Assert.False(Setting(BindingDataType.SETTING_USE_BGM));
            Assert.False(Setting(BindingDataType.SETTING_USE_VIBRATE));
            Assert.False(AudioToolkitUtil.useSFX);
            Assert.False(VibrationControl.enabled);
            // Turning vibration back on is expected to log exactly one vibrate call.
            Click(pause, "btnVIBRATE");
            Assert.True(Setting(BindingDataType.SETTING_USE_VIBRATE));
            Assert.Single(log, "Handheld.Vibrate");

            string language = Localization.language;
            // The language button moves to another language and saves it in prefs under the
            // language key.
            Click(pause, "btnLanguage");
            Assert.NotEqual(language, Localization.language);
            Assert.Equal(Localization.language, PlayerPrefs.GetString(LanguageSettings.PF_KEY_LANGUAGE));

            Click(pause, "btnResume");
            EngineHost.RunFrames(2);
            // The panel counts as gone whether it was destroyed or only closed.
            Assert.True(pause == null || !pause.isOpened);
            Assert.False(G.isPaused);
        }

        [Fact]
        public void ResumeShowsAnInterstitialThatReportsItsLocation()
        {
            // Analytics is set up before the panel opens, so the interstitial's report can reach
            // the log.
            AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
            PanelPause pause = OpenPause();
            Click(pause, "btnResume");
            EngineHost.RunSeconds(1f);
            Assert.Contains(log, line => line.StartsWith("[GoogleMobileAds] interstitial"));
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] VIDEO_SHOW location=pause"));
        }

        [Fact]
        public void ContactMoreGamesAndPrivacyPolicyOpenTheirAddresses()
        {
            PanelPause pause = OpenPause();
            Click(pause, "btnContact");
            Click(pause, "btnMoreGames");
            Click(pause, "btnPrivacyPolicy");
            EngineHost.RunFrames(2);
            // The pause panel's button only opens the privacy panel. That panel's own button of
            // the same name opens the address, so three addresses are logged in click order.
            Click(Object.FindObjectOfType<PanelPrivacyPolicy>(), "btnPrivacyPolicy");
            Assert.Equal(new[] { "OpenURL: https://example.com/contact", "OpenURL: https://example.com/more-games", "OpenURL: https://example.com/privacy-policy" }, log.FindAll(line => line.StartsWith("OpenURL: ")));
        }

        [Fact]
        public void AppPauseOpensThePausePanelWhoseResumeGoesOn()
        {
            PanelPause pause = OpenPause();
            Click(pause, "btnResume");
            EngineHost.RunFrames(2);

            // Simulates the application being paused, which is expected to open the pause panel
            // again and set the flag.
            EngineHost.SendPause(true);
            EngineHost.RunFrames(2);
            Assert.True(G.isPaused);
            Click(Object.FindObjectOfType<PanelPause>(), "btnResume");
            EngineHost.RunFrames(2);
            Assert.False(G.isPaused);
        }

        [Fact]
        public void RestartAsksFirstAndOnlyYesRestartsTheStage()
        {
            PanelPause pause = OpenPause();
            GameManager stage = GameManager.Instance;

            Click(pause, "btnRestart");
            EngineHost.RunFrames(2);
            PanelConfirmRestart confirm = Object.FindObjectOfType<PanelConfirmRestart>();
            // Closing the confirm dialog keeps the same stage and leaves the pause panel open, so
            // the same pause reference is clicked again below.
            Click(confirm, "btnClose");
            EngineHost.RunFrames(2);
            Assert.Same(stage, GameManager.Instance);
            Assert.NotNull(Object.FindObjectOfType<PanelPause>());

            Click(pause, "btnRestart");
            EngineHost.RunFrames(2);
            Click(Object.FindObjectOfType<PanelConfirmRestart>(), "btnYes");
            EngineHost.RunFrames(2);
            // Yes replaces the stage with a new GameManager that already has a current unit.
            Assert.NotSame(stage, GameManager.Instance);
            Assert.NotNull(GameManager.Instance.game.currUnit);
        }

        [Fact]
        public void NoAdsAndRestoreAnswerUnpaidAndPrivacyPolicySetsTheConsent()
        {
            PanelPause pause = OpenPause();

            Click(pause, "btnNoAds");
            EngineHost.RunFrames(2);
            Assert.False(Setting(BindingDataType.NO_ADS));
            Click(pause, "btnRestore");
            EngineHost.RunFrames(2);
            Assert.False(Setting(BindingDataType.NO_ADS));
            PanelProductRestored restored = Object.FindObjectOfType<PanelProductRestored>();
            Click(restored, "btnClose");
            // Thirty frames leave room for the restored panel's close to finish.
            EngineHost.RunFrames(30);
            Assert.True(restored == null || restored.isClosed);

            Click(pause, "btnPrivacyPolicy");
            EngineHost.RunFrames(2);
            PanelPrivacyPolicy privacy = Object.FindObjectOfType<PanelPrivacyPolicy>();
            Click(privacy, "btnAgree");
            Assert.True(AdControl.Instance.service.GetGDPRConsent());
            Click(privacy, "btnWithdraw");
            Assert.False(AdControl.Instance.service.GetGDPRConsent());
        }

        [Fact]
        public void NoAdsWaitsOnStoreLoadingAndOncePaidIsReportedShownInCompleteBuyAndItsButtonGoesAlsoAfterARestart()
        {
            AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
            PanelPause pause = OpenPause();
            UINavigationController navigation = Object.FindObjectOfType<UINavigationController>();
            List<string> waiting = new List<string>();
            try
            {
                // The delegate runs on each purchase attempt. Recording the top panel at that
                // moment shows that the store-loading panel covers the wait, and returning false
                // makes the purchase fail.
                PurchasingHost.pays = product => { waiting.Add(navigation.topPanel.GetPanelType()); return false; };
                Click(pause, "btnNoAds");
                EngineHost.RunSeconds(0.5f);
                // After the failed purchase, the loading panel is gone and the pause panel is back
                // on top with its button still shown.
                Assert.Same(pause, navigation.topPanel);
                Assert.True(pause.transform.Find("btnNoAds").gameObject.activeSelf);

                PurchasingHost.pays = product => { waiting.Add(navigation.topPanel.GetPanelType()); return true; };
                Click(pause, "btnNoAds");
                EngineHost.RunFrames(2);
            }
            finally
            {
                // Restored in finally, so a failing assertion cannot leave later tests with a
                // store that pays.
                PurchasingHost.pays = product => false;
            }
            Assert.Equal(new[] { PanelType.STORE_LOADING, PanelType.STORE_LOADING }, waiting);
            PanelCompleteBuy complete = Assert.IsType<PanelCompleteBuy>(navigation.topPanel);
            Assert.True(complete.transform.Find("widNoAds").gameObject.activeSelf);
            Assert.False(pause.transform.Find("btnNoAds").gameObject.activeSelf);
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] buy ") && line.Contains("product_id=no_ads") && line.Contains("location=ingame"));

            // The paid state must survive a reset, so the rebuilt pause panel hides its button
            // again.
            EngineHost.Reset();
            Assert.False(OpenPause().transform.Find("btnNoAds").gameObject.activeSelf);
        }

        [Fact]
        public void SocialButtonsSignInAndOpenTheScreensAndRateOpensTheStorePage()
        {
            PanelPause pause = OpenPause();

            Click(pause, "btnSocialLogIn");
            EngineHost.RunFrames(2);
            // Log-in is expected to authenticate the local user before the leaderboard and
            // achievements buttons are used.
            Assert.True(Social.localUser.authenticated);
            Click(pause, "btnLeaderboard");
            Click(pause, "btnAchievement");
            EngineHost.RunFrames(2);
            Assert.Contains("Social: leaderboard screen", log);
            Assert.Contains("Social: achievements screen", log);

            Click(pause, "btnRate");
            Assert.Contains(log, line => line.StartsWith("OpenURL: "));
        }
    }
}
