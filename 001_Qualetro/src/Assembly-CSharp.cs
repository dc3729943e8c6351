public sealed class PanelPause : PanelBase
{
    // Fields
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x782540
    private UnityEngine.GameObject TEST_widConsole; // 0xC8
    [UnityEngine.SerializeField]
    private UIButton TEST_btnResetData; // 0xD0
    [UnityEngine.SerializeField]
    private UIButton TEST_btnNoAds; // 0xD8
    [UnityEngine.SerializeField]
    private UIButton TEST_btnAddCoin; // 0xE0
    [UnityEngine.SerializeField]
    [Qualetro.RenameAttribute] // 0x7825AC
    private int TEST_addCoinAmount; // 0xE8
    [UnityEngine.SerializeField]
    private UIButton TEST_btnUnlockUnits; // 0xF0
    [UnityEngine.SerializeField]
    private UIButton TEST_btnAdTestSuite; // 0xF8
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x782618
    private UIButton btnClose; // 0x100
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x782654
    private UIToggle btnSFX; // 0x108
    [UnityEngine.SerializeField]
    private UIToggle btnBGM; // 0x110
    [UnityEngine.SerializeField]
    private UIToggle btnVIBRATE; // 0x118
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x7826B0
    private UIButton btnLanguage; // 0x120
    [UnityEngine.SerializeField]
    private UIButton btnRate; // 0x128
    [UnityEngine.SerializeField]
    private UIButton btnCredits; // 0x130
    [UnityEngine.SerializeField]
    private UIButton btnContact; // 0x138
    [UnityEngine.SerializeField]
    [Qualetro.RenameAttribute] // 0x78271C
    private string l10nKeyContact; // 0x140
    [UnityEngine.SerializeField]
    private UIButton btnMoreGames; // 0x148
    [UnityEngine.SerializeField]
    [Qualetro.RenameAttribute] // 0x782778
    private string l10nKeyMoreGames; // 0x150
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x7827C4
    private UIButton btnNoAds; // 0x158
    [UnityEngine.SerializeField]
    private UIButton btnRestore; // 0x160
    [UnityEngine.SerializeField]
    private UIButton btnPrivacyPolicy; // 0x168
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x782820
    private UIButton btnSocialLogOut; // 0x170
    [UnityEngine.SerializeField]
    private UIButton btnSocialLogIn; // 0x178
    [UnityEngine.SerializeField]
    private UIButton btnLeaderboard; // 0x180
    [UnityEngine.SerializeField]
    private UIButton btnAchievement; // 0x188
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x78288C
    private UIButton btnResume; // 0x190
    [UnityEngine.SerializeField]
    private UIButton btnRestart; // 0x198
    private System.Collections.Generic.List<string> languages; // 0x1A0
    private int currentLanguageIndex; // 0x1A8
    private bool canRestart; // 0x1AC
    // Methods
    protected override void OnAwake() { }
    protected override void OnStart() { }
    protected override void OnBeforeClosing() { }
    protected override void OnAfterClosing() { }
    private void TEST_OnClick_ResetData() { }
    private void TEST_OnClick_NoAds() { }
    private void TEST_OnClick_AddCoin() { }
    private void TEST_OnClick_UnlockUnits() { }
    private void TEST_OnClick_AdTestSuite() { }
    private void OnClick_Close() { }
    private void OnClick_SFX() { }
    private void OnClick_BGM() { }
    private void OnClick_VIBRATE() { }
    private void OnClick_Language() { }
    private void OnClick_Rate() { }
    private void OnClick_Credits() { }
    private void OnClick_Contact() { }
    private void OnClick_MoreGames() { }
    private void OnClick_NoAds() { }
    private void OnClick_Restore() { }
    private void OnClick_PrivacyPolicy() { }
    private void OnClick_SocialLogOut() { }
    private void OnClick_SocialLogIn() { }
    private void OnClick_Leaderboard() { }
    private void OnClick_Achievement() { }
    private void OnClick_Resume() { }
    private void OnClick_Restart() { }
    private void OnClose_PanelConfirmRestart(bool restart) { }
    private void OpenAdInterstitial() { }
    private void OnCompleteAdInterstitial(bool success) { }
    private void OnClosedAdInterstitial() { }
    public PanelPause() { }
}
public sealed class PanelPrivacyPolicy : PanelBase
{
    // Fields
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x7828D8
    private UIButton btnClose; // 0xC8
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x782914
    private UIButton btnAgree; // 0xD0
    [UnityEngine.SerializeField]
    private UIButton btnWithdraw; // 0xD8
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x782960
    private UIButton btnPrivacyPolicy; // 0xE0
    [UnityEngine.SerializeField]
    private UIButton btnPrivacyPolicyMask; // 0xE8
    [UnityEngine.SerializeField]
    [Qualetro.RenameAttribute] // 0x7829AC
    private string l10nKeyPrivacyPolicy; // 0xF0
    // Methods
    protected override void OnAwake() { }
    protected override void OnStart() { }
    private void UpdateGDPRConsent() { }
    private void OnClick_Close() { }
    private void OnClick_Agree() { }
    private void OnClick_Withdraw() { }
    private void OnClick_PrivacyPolicy() { }
    public PanelPrivacyPolicy() { }
}
public sealed class PanelProductRestored : PanelBase
{
    // Fields
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x7829F8
    private UIButton btnClose; // 0xC8
    // Methods
    public override void GoBack() { }
    protected override void OnStart() { }
    private void OnClick_Close() { }
    private void OnClick_Screen() { }
    public PanelProductRestored() { }
}
public sealed class PanelResume : PanelBase
{
    // Fields
    [UnityEngine.SerializeField]
    [Qualetro.SpaceAttribute] // 0x782A34
    private UIButton btnClose; // 0xC8
    // Methods
    public override void GoBack() { }
    protected override void OnStart() { }
    private void OnClick_Close() { }
    private void OnClick_Screen() { }
    public PanelResume() { }
}
