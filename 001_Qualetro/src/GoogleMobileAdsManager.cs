using System;
using Qualetro;
using UnityEngine;

/// <summary>
/// Starts the ads for the splash flow. The consent is the GDPR consent the ad service keeps in the prefs;
/// the ads start at once and report it.
/// </summary>
public sealed class GoogleMobileAdsManager : SingletonClass<GoogleMobileAdsManager>
{
    private const string PF_KEY_GDPR_CONSENT = "_GDPR_CONSENT";

    public void ShowConfirmConsent(Action<bool> onCompleted)
    {
        onCompleted(PlayerPrefs.GetInt(PF_KEY_GDPR_CONSENT, 0) != 0);
    }

    public void Init(Action<bool> onCompleted)
    {
        onCompleted(true);
    }
}
