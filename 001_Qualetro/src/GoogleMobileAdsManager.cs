using System;
using Qualetro;
using UnityEngine;

/// <summary>
/// Starts the ads for the splash flow: the consent is the GDPR consent the ad service keeps in the prefs; AdControl starts
/// the ads with the ad options.
/// </summary>
public sealed class GoogleMobileAdsManager : SingletonClass<GoogleMobileAdsManager>
{
    public void ShowConfirmConsent(Action<bool> onCompleted)
    {
        onCompleted(PlayerPrefs.GetInt(AdServiceImpl.PF_KEY_GDPR_CONSENT, 0) != 0);
    }

    public void Init(Action<bool> onCompleted)
    {
        AdControl.Instance.Init(Constants.AD_OPTIONS, onCompleted);
    }
}
