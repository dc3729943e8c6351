/*
 * Lets the player give or withdraw ad consent through the ad service and open the privacy policy
 * page. OnAwake wires the five buttons, and OnStart and each consent click re-read the stored
 * consent, so only the button that would change it stays enabled. The policy button and its mask
 * open the same localized address.
 */
using UnityEngine;

public sealed class PanelPrivacyPolicy : PanelBase
{
    // Fields
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x7828D8
    private UIButton btnClose; // 0xC8
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x782914
    private UIButton btnAgree; // 0xD0
    [UnityEngine.SerializeField]
    private UIButton btnWithdraw; // 0xD8
    [UnityEngine.SerializeField]
    [UnityEngine.Space] // 0x782960
    private UIButton btnPrivacyPolicy; // 0xE0
    [UnityEngine.SerializeField]
    private UIButton btnPrivacyPolicyMask; // 0xE8
    [UnityEngine.SerializeField]
    [Qualetro.RenameAttribute("Privacy Policy URL Key")] // 0x7829AC
    private string l10nKeyPrivacyPolicy; // 0xF0
    // Methods
    protected override void OnAwake()
    {
        EventDelegate.Set(btnClose.onClick, OnClick_Close);
        EventDelegate.Set(btnAgree.onClick, OnClick_Agree);
        EventDelegate.Set(btnWithdraw.onClick, OnClick_Withdraw);
        EventDelegate.Set(btnPrivacyPolicy.onClick, OnClick_PrivacyPolicy);
        // The mask shares the policy button's handler, so a tap on either opens the page.
        EventDelegate.Set(btnPrivacyPolicyMask.onClick, OnClick_PrivacyPolicy);
    }
    protected override void OnStart()
    {
        UpdateGDPRConsent();
    }
    private void UpdateGDPRConsent()
    {
        // The consent is read back from the service rather than cached, so the buttons follow what
        // the service holds: for example, true disables Agree and enables Withdraw.
        bool consent = Qualetro.AdControl.Instance.service.GetGDPRConsent();
        btnAgree.isEnabled = !consent;
        btnWithdraw.isEnabled = consent;
    }
    private void OnClick_Close()
    {
        Close();
    }
    private void OnClick_Agree()
    {
        Qualetro.AdControl.Instance.service.SetGDPRConsent(true);
        UpdateGDPRConsent();
    }
    private void OnClick_Withdraw()
    {
        Qualetro.AdControl.Instance.service.SetGDPRConsent(false);
        UpdateGDPRConsent();
    }
    private void OnClick_PrivacyPolicy()
    {
        // The field is a localization key whose text is the URL, so each language can open its own
        // page.
        Application.OpenURL(Localization.Get(l10nKeyPrivacyPolicy));
    }
    public PanelPrivacyPolicy() { }
}
