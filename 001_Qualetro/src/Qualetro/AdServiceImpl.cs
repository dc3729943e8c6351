using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Qualetro.Relays;
using Qualetro.Systems;

namespace Qualetro
{
  public partial class AdServiceImpl
  {
    public const string PF_KEY_GDPR_CONSENT = "_GDPR_CONSENT";
    protected Relay<bool> _onInitialized;
    public virtual bool available { get; }
    public virtual bool isInited
    {
      get
      {
        return false;
      }
      protected set
      {
      }
    }
    public IRelayLink<bool> onInitialized { get; }
    public bool GetGDPRConsent()
    {
      bool result;
      switch (state.gdpr)
      {
        default:
          result = false;
          break;
        case 1:
          result = PersistentPreference.GetInt("_GDPR_CONSENT", 0) != 0;
          break;
        case 2:
          result = true;
          break;
        case 3:
          result = false;
          break;
      }
      return result;
    }
    public virtual void SetGDPRConsent(bool confirm)
    {
      if (state.gdpr != 1)
      {
        return;
      }
      PersistentPreference.SetInt("_GDPR_CONSENT", confirm ? 1 : 0);
      profile.EditEnd();
    }
    public virtual void Init(Dictionary<string, string> options, [Optional] [DefaultParameterValue(false)] bool isPurchasedNoAds, [Optional] [DefaultParameterValue(false)] bool checkGDPRConsent, [Optional] [DefaultParameterValue(true)] bool autoFetch, [Optional] Action<bool> onInitialized)
    {
    }
    public virtual bool isVisibleBanner { get; }
    public virtual void SetFirstBannerDelay(int duration)
    {
    }
    public virtual void SetBannerPosition(AdBannerPositionType position)
    {
    }
    public virtual void ShowBanner([Optional] [DefaultParameterValue(false)] bool forceReload)
    {
    }
    public virtual void HideBanner(bool forceDestroy = false)
    {
    }
    public virtual bool isRequestInterstitialTimeout
    {
      get
      {
        return false;
      }
      protected set
      {
      }
    }
    public virtual bool CanShowInterstitial()
    {
      return false;
    }
    public virtual void ShowInterstitial([Optional] Action<bool> onComplete, int timeout = 10)
    {
    }
    public virtual void CancelInterstitial()
    {
    }
    public virtual void FetchInterstitial()
    {
    }
    public virtual bool isRequestVideoTimeout
    {
      get
      {
        return false;
      }
      protected set
      {
      }
    }
    public virtual bool CanShowRewardVideo()
    {
      return false;
    }
    public virtual void ShowRewardVideo([Optional] Action<bool> onComplete, int timeout = 10)
    {
    }
    public virtual void CancelRewardVideo()
    {
    }
    public virtual void FetchRewardVideo()
    {
    }
    public virtual void FetchAll()
    {
    }
    public virtual void SetNoAdsPurchased(bool purchased)
    {
    }
    public virtual void OpenTestSuite()
    {
    }
  }
}
