/*
 * Runs the pause and settings panel. Opening it pauses the game if it is running, and closing it
 * resumes the game only if the game was running before. Resume and close go through an
 * interstitial ad when one can be shown, and the panel closes once it ends. The toggles write
 * sound and vibration settings to DataContext, the language button cycles the languages, and other
 * buttons start purchases, restores, social login and restart. The TEST_ controls appear only with
 * useDebugControls, and each of their handlers checks that flag again.
 */
using UnityEngine;

public sealed class PanelPause : PanelBase
{
    // Fields
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x782540
    private UnityEngine.GameObject TEST_widConsole; // 0xC8
    [UnityEngine.SerializeField]
    private UIButton TEST_btnResetData; // 0xD0
    [UnityEngine.SerializeField]
    private UIButton TEST_btnNoAds; // 0xD8
    [UnityEngine.SerializeField]
    private UIButton TEST_btnAddCoin; // 0xE0
    [UnityEngine.SerializeField]
    [Qualetro.RenameAttribute("Add Coin Amount")] // 0x7825AC
    private int TEST_addCoinAmount; // 0xE8
    [UnityEngine.SerializeField]
    private UIButton TEST_btnUnlockUnits; // 0xF0
    [UnityEngine.SerializeField]
    private UIButton TEST_btnAdTestSuite; // 0xF8
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x782618
    private UIButton btnClose; // 0x100
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x782654
    private UIToggle btnSFX; // 0x108
    [UnityEngine.SerializeField]
    private UIToggle btnBGM; // 0x110
    [UnityEngine.SerializeField]
    private UIToggle btnVIBRATE; // 0x118
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x7826B0
    private UIButton btnLanguage; // 0x120
    [UnityEngine.SerializeField]
    private UIButton btnRate; // 0x128
    [UnityEngine.SerializeField]
    private UIButton btnCredits; // 0x130
    [UnityEngine.SerializeField]
    private UIButton btnContact; // 0x138
    [UnityEngine.SerializeField]
    [Qualetro.RenameAttribute("Contact URL Key")] // 0x78271C
    private string l10nKeyContact; // 0x140
    [UnityEngine.SerializeField]
    private UIButton btnMoreGames; // 0x148
    [UnityEngine.SerializeField]
    [Qualetro.RenameAttribute("More Games URL Key")] // 0x782778
    private string l10nKeyMoreGames; // 0x150
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x7827C4
    private UIButton btnNoAds; // 0x158
    [UnityEngine.SerializeField]
    private UIButton btnRestore; // 0x160
    [UnityEngine.SerializeField]
    private UIButton btnPrivacyPolicy; // 0x168
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x782820
    private UIButton btnSocialLogOut; // 0x170
    [UnityEngine.SerializeField]
    private UIButton btnSocialLogIn; // 0x178
    [UnityEngine.SerializeField]
    private UIButton btnLeaderboard; // 0x180
    [UnityEngine.SerializeField]
    private UIButton btnAchievement; // 0x188
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x78288C
    private UIButton btnResume; // 0x190
    [UnityEngine.SerializeField]
    private UIButton btnRestart; // 0x198
    private System.Collections.Generic.List<string> languages; // 0x1A0
    private int currentLanguageIndex; // 0x1A8
    /// <summary>
    /// Cleared as soon as closing begins, so the restart confirmation cannot open from a closing
    /// panel.
    /// </summary>
    private bool canRestart; // 0x1AC
    /// <summary>
    /// Decided in OnStart and read after closing, to decide whether to call GameResume.
    /// </summary>
    private bool resumeGame;
    // Methods
    protected override void OnAwake()
    {
        bool debug = GameSettings.Instance.useDebugControls;
        TEST_widConsole.SetActive(debug);
        EventDelegate.Set(TEST_btnResetData.onClick, TEST_OnClick_ResetData);
        EventDelegate.Set(TEST_btnNoAds.onClick, TEST_OnClick_NoAds);
        EventDelegate.Set(TEST_btnAddCoin.onClick, TEST_OnClick_AddCoin);
        EventDelegate.Set(TEST_btnUnlockUnits.onClick, TEST_OnClick_UnlockUnits);
        EventDelegate.Set(TEST_btnAdTestSuite.onClick, TEST_OnClick_AdTestSuite);
        EventDelegate.Set(btnClose.onClick, OnClick_Close);
        btnSFX.value = Qualetro.AudioToolkitUtil.useSFX;
        btnBGM.value = Qualetro.AudioToolkitUtil.useBGM;
        btnVIBRATE.value = Qualetro.VibrationControl.enabled;
        EventDelegate.Set(btnSFX.onChange, OnClick_SFX);
        EventDelegate.Set(btnBGM.onChange, OnClick_BGM);
        EventDelegate.Set(btnVIBRATE.onChange, OnClick_VIBRATE);
        EventDelegate.Set(btnLanguage.onClick, OnClick_Language);
        EventDelegate.Set(btnRate.onClick, OnClick_Rate);
        EventDelegate.Set(btnContact.onClick, OnClick_Contact);
        EventDelegate.Set(btnMoreGames.onClick, OnClick_MoreGames);
        EventDelegate.Set(btnNoAds.onClick, OnClick_NoAds);
        EventDelegate.Set(btnRestore.onClick, OnClick_Restore);
        EventDelegate.Set(btnPrivacyPolicy.onClick, OnClick_PrivacyPolicy);
        EventDelegate.Set(btnSocialLogOut.onClick, OnClick_SocialLogOut);
        EventDelegate.Set(btnSocialLogIn.onClick, OnClick_SocialLogIn);
        EventDelegate.Set(btnLeaderboard.onClick, OnClick_Leaderboard);
        EventDelegate.Set(btnAchievement.onClick, OnClick_Achievement);
        EventDelegate.Set(btnResume.onClick, OnClick_Resume);
        EventDelegate.Set(btnRestart.onClick, OnClick_Restart);
        languages = Qualetro.LanguageSettings.Instance.GetLanguages();
        // If the current language is not in the list, IndexOf returns -1 and the index falls back
        // to 0.
        currentLanguageIndex = Mathf.Max(0, languages.IndexOf(Localization.language));
        canRestart = true;
    }
    protected override void OnStart()
    {
        if (GameManager.Instance != null && !G.isPaused)
        {
            GameManager.Instance.GamePause();
        }
        // True when the most recent GamePause found the game unpaused.
        resumeGame = GameManager.Instance != null && !GameManager.Instance.wasPaused;
        UpdateSocialButtons();
    }
    protected override void OnBeforeClosing()
    {
        canRestart = false;
    }
    protected override void OnAfterClosing()
    {
        // Resumes only if the game is still paused and was running before the panel opened.
        if (GameManager.Instance != null && G.isPaused && resumeGame)
        {
            GameManager.Instance.GameResume();
        }
    }
    private void UpdateSocialButtons()
    {
        bool loggedIn = Qualetro.SocialControl.Instance.isLogInSuccessed;
        btnSocialLogIn.gameObject.SetActive(!loggedIn);
        btnSocialLogOut.gameObject.SetActive(loggedIn);
    }
    private void TEST_OnClick_ResetData()
    {
        if (!GameSettings.Instance.useDebugControls)
        {
            return;
        }
        // Deletes every pref, the saved stage included.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }
    private void TEST_OnClick_NoAds()
    {
        if (!GameSettings.Instance.useDebugControls)
        {
            return;
        }
        OnClick_NoAds();
    }
    private void TEST_OnClick_AddCoin()
    {
        if (!GameSettings.Instance.useDebugControls)
        {
            return;
        }
        // The cast assumes the coin provider holds an int; any other type would throw
        // InvalidCastException.
        Qualetro.IDataProvider<int> coin = (Qualetro.IDataProvider<int>)Qualetro.DataContext.Instance.GetData(BindingDataType.COIN);
        coin.SetValue(coin.Value + TEST_addCoinAmount);
    }
    private void TEST_OnClick_UnlockUnits()
    {
        if (!GameSettings.Instance.useDebugControls)
        {
            return;
        }
        foreach (int id in UnitStyles.Instance.ids)
        {
            PlayerData.SetUnitOwned(id);
        }
    }
    private void TEST_OnClick_AdTestSuite()
    {
        if (!GameSettings.Instance.useDebugControls)
        {
            return;
        }
        Qualetro.AdControl.Instance.service.OpenTestSuite();
    }
    private void OnClick_Close()
    {
        OnClick_Resume();
    }
    private void OnClick_SFX()
    {
        Qualetro.DataContext.Instance.SetData(BindingDataType.SETTING_USE_SFX, btnSFX.value);
    }
    private void OnClick_BGM()
    {
        Qualetro.DataContext.Instance.SetData(BindingDataType.SETTING_USE_BGM, btnBGM.value);
    }
    private void OnClick_VIBRATE()
    {
        // Read before the setting is written, so the phone vibrates once as feedback only when
        // vibration goes from off to on.
        bool turnedOn = btnVIBRATE.value && !Qualetro.VibrationControl.enabled;
        Qualetro.DataContext.Instance.SetData(BindingDataType.SETTING_USE_VIBRATE, btnVIBRATE.value);
        if (turnedOn)
        {
            Qualetro.VibrationControl.Vibrate();
        }
    }
    private void OnClick_Language()
    {
        // Wraps around: with three languages, index 2 moves back to 0.
        currentLanguageIndex = (currentLanguageIndex + 1) % languages.Count;
        Qualetro.LanguageSettings.Instance.SetLanguage(languages[currentLanguageIndex]);
    }
    private void OnClick_Rate()
    {
        Qualetro.RateControl.Instance.ShowPrompt();
    }
    private void OnClick_Credits() { }
    private void OnClick_Contact()
    {
        Application.OpenURL(Localization.Get(l10nKeyContact));
    }
    private void OnClick_MoreGames()
    {
        Application.OpenURL(Localization.Get(l10nKeyMoreGames));
    }
    private void OnClick_NoAds()
    {
        // The product details are used only for the analytics report and the completion panel; the
        // store purchase uses the product id.
        StoreProductInfo product = new StoreProductInfo { type = ProductItemType.reward, amount = 1, price = Money.DEFAULT_PRICE_CASH, storeProductId = ProductIds.PID_NO_ADS };
        PanelStoreLoading waiting = navigationController.OpenPanel<PanelStoreLoading>();
        Qualetro.PurchaseControl.Instance.Buy(ProductIds.PID_NO_ADS, success =>
        {
            // The loading panel closes on either result, and only a success opens the completion
            // panel.
            waiting.CloseSelf();
            if (success)
            {
                AnalyticHelper.ReportBuy(product, AnalyticHelper.BuyLocations.ingame);
                navigationController.OpenPanel<PanelCompleteBuy>().Init(product);
            }
        });
    }
    private void OnClick_Restore()
    {
        Qualetro.PurchaseControl.Instance.Restore(restored =>
        {
            if (restored)
            {
                navigationController.OpenPanel(PanelType.PRODUCT_RESTORED);
            }
        });
    }
    private void OnClick_PrivacyPolicy()
    {
        navigationController.OpenPanel(PanelType.PRIVACY_POLICY);
    }
    private void OnClick_SocialLogOut()
    {
        Qualetro.SocialControl.Instance.Logout(success => UpdateSocialButtons());
    }
    private void OnClick_SocialLogIn()
    {
        Qualetro.SocialControl.Instance.Login(success => UpdateSocialButtons());
    }
    private void OnClick_Leaderboard()
    {
        SocialHelper.OpenLeaderboard(navigationController);
    }
    private void OnClick_Achievement()
    {
        SocialHelper.OpenAchievement(navigationController);
    }
    private void OnClick_Resume()
    {
        // Resuming and closing go through the same ad step, and the panel closes after the ad ends
        // or at once if no ad is shown.
        OpenAdInterstitial();
    }
    private void OnClick_Restart()
    {
        // Restart asks for confirmation first, and the game restarts only if the player confirms.
        if (canRestart)
        {
            navigationController.OpenPanel<PanelConfirmRestart>().Init(OnClose_PanelConfirmRestart);
        }
    }
    private void OnClose_PanelConfirmRestart(bool restart)
    {
        if (restart)
        {
            GameManager.Instance.RetryGame();
        }
    }
    private void OpenAdInterstitial()
    {
        if (Qualetro.AdControl.Instance.CanShowInterstitial())
        {
            AnalyticHelper.ReportInterstitialAd(AnalyticHelper.InterstitialAdLocations.pause);
            Qualetro.AdControl.Instance.ShowInterstitial(OnCompleteAdInterstitial);
        }
        else
        {
            OnClosedAdInterstitial();
        }
    }
    private void OnCompleteAdInterstitial(bool success)
    {
        // The panel closes whether or not the ad was shown successfully.
        OnClosedAdInterstitial();
    }
    private void OnClosedAdInterstitial()
    {
        Close();
    }
    public PanelPause() { }
}
