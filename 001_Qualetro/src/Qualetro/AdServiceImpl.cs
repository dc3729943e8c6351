/*
 * Gives ad-network subclasses a shared base with three parts: a GDPR consent choice whose source
 * depends on AdControl.gdpr, virtual banner, interstitial and reward-video members that do nothing
 * or report false here, and protected helpers that subclasses call from their SDK callbacks. The
 * Can-show checks combine isInited, AdControl's no-ads flag and AdControl's cooltime. A refused
 * show is answered with onComplete(false) one frame later through CoroutineManager. Fetch and load
 * progress lives in two flags per ad kind, and a successful opening is reported to
 * AdControl.OnShown, which the cooltime check then consults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Qualetro.Relays;
using UnityEngine;

namespace Qualetro
{
  public partial class AdServiceImpl
  {
    /// <summary>
    /// GetGDPRConsent and SetGDPRConsent write this key as a literal rather than through the
    /// constant, so a change here must be repeated there.
    /// </summary>
    public const string PF_KEY_GDPR_CONSENT = "_GDPR_CONSENT";
    protected Relay<bool> _onInitialized;
    public virtual bool available { get; }
    /// <summary>
    /// In this base class the getter is always false and the setter discards its value, so both
    /// Can-show checks fail unless a subclass overrides this.
    /// </summary>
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
    /// <summary>
    /// Only gdpr mode 1 reads the saved choice, where an unsaved key defaults to 0 and so means no
    /// consent. Mode 2 always grants consent, while mode 3 and every other value deny it.
    /// </summary>
    public bool GetGDPRConsent()
    {
      bool result;
      switch (this.AdControl.gdpr)
      {
        default:
          result = false;
          break;
        case 1:
          result = PlayerPrefs.GetInt("_GDPR_CONSENT", 0) != 0;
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
    /// <summary>
    /// Stores the choice only under mode 1, the one mode GetGDPRConsent reads it in. For example,
    /// SetGDPRConsent(true) under mode 3 changes nothing and consent stays false.
    /// </summary>
    public virtual void SetGDPRConsent(bool confirm)
    {
      if (this.AdControl.gdpr != 1)
      {
        return;
      }
      PlayerPrefs.SetInt("_GDPR_CONSENT", confirm ? 1 : 0);
      PlayerPrefs.Save();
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
    /// <summary>
    /// A no-ads purchase blocks interstitials here, but CanShowRewardVideo ignores it.
    /// </summary>
    public virtual bool CanShowInterstitial()
    {
      return this.isInited && !AdControl.isNoAds && !this.IsInCooltime(AdControl.AdType.Interstitial);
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
      return this.isInited && !this.IsInCooltime(AdControl.AdType.RewardVideo);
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
    /// <summary>
    /// Starts the interstitial fetch first and then the reward-video fetch.
    /// </summary>
    public virtual void FetchAll()
    {
      this.FetchInterstitial();
      this.FetchRewardVideo();
    }
    public virtual void SetNoAdsPurchased(bool purchased)
    {
    }
    public virtual void OpenTestSuite()
    {
    }
  
    /// <summary>
    /// Every consent and show check goes through the AdControl singleton, so AdControl.Instance
    /// must be set before they run.
    /// </summary>
    protected AdControl AdControl
    {
      get
      {
        return AdControl.Instance;
      }
    }

    protected bool isFetchInterstitialRunning { get; set; }

    protected bool isLoadedInterstitial { get; set; }

    protected bool isFetchVideoRunning { get; set; }

    protected bool isLoadedVideo { get; set; }

    /// <summary>
    /// Wraps the routine in a Task; the matching StopCoroutine takes that Task back to stop it.
    /// </summary>
    protected Task StartCoroutine(IEnumerator routine)
    {
      return new Task(routine).Start();
    }

    protected void StopCoroutine(Task task)
    {
      task.Stop();
    }

    /// <summary>
    /// Calls action with value one frame later; the value is captured when this is called.
    /// </summary>
    protected void StartAfterNextFrame(Action<float> action, float value)
    {
      CoroutineManager.DelayFrame(() => action(value), 1);
    }

    // SDK callbacks reach the game on its next frame.
    protected void AsyncResponsePreProcess(Action action)
    {
      CoroutineManager.DelayFrame(action, 1);
    }

    protected bool IsInCooltime(AdControl.AdType type)
    {
      return this.AdControl.IsInCooltime(type);
    }

    protected void GetDeviceId(Action<string> onDone)
    {
      onDone(PlayerData.MID);
    }

    public bool IsGDPRConsentChecked { get; protected set; }

    /// <summary>
    /// Marks the check done and reports true on the next frame. It reads no saved consent, and the
    /// callback may be null.
    /// </summary>
    protected void AsyncCheckGDPRConsent(Action<bool> onInitialized)
    {
      this.AsyncResponsePreProcess(() =>
      {
        this.IsGDPRConsentChecked = true;
        if (onInitialized != null) onInitialized(true);
      });
    }

    // The options give the cross-promotion unit ids as they are.
    protected string DecodeCrossPromotionUnitId(string ids)
    {
      return ids;
    }

    /// <summary>
    /// True means the subclass may go on to show the ad. On false, onComplete(false) is already
    /// queued for the next frame, so the caller must not report again. The timeout is not used
    /// here.
    /// </summary>
    protected bool ShowInterstitialBase(Action<bool> onComplete, int timeout)
    {
      if (this.CanShowInterstitial())
      {
        return true;
      }
      this.AsyncResponsePreProcess(() =>
      {
        if (onComplete != null) onComplete(false);
      });
      return false;
    }

    protected void CancelInterstitialBase()
    {
      this.isLoadedInterstitial = false;
    }

    protected void FetchInterstitialBase()
    {
      this.isFetchInterstitialRunning = false;
    }

    /// <summary>
    /// Invokes onLoaded synchronously after clearing the running flag, so onLoaded must not be
    /// null.
    /// </summary>
    protected void FetchInterstitialBase(Action onLoaded)
    {
      this.isFetchInterstitialRunning = false;
      onLoaded();
    }

    /// <summary>
    /// Success and failure both end the running state, but only success marks the ad as loaded.
    /// </summary>
    protected void FetchInterstitialCompleted()
    {
      this.isFetchInterstitialRunning = false;
      this.isLoadedInterstitial = true;
    }

    protected void FetchInterstitialFailedToLoad()
    {
      this.isFetchInterstitialRunning = false;
      this.isLoadedInterstitial = false;
    }

    /// <summary>
    /// An opened ad is used up, so another fetch is needed before the next show; OnShown feeds the
    /// cooltime check.
    /// </summary>
    protected void ShowInterstitialOpened()
    {
      this.isLoadedInterstitial = false;
      this.AdControl.OnShown(AdControl.AdType.Interstitial);
    }

    /// <summary>
    /// Follows the same contract as ShowInterstitialBase, without the no-ads check.
    /// </summary>
    protected bool ShowVideoBase(Action<bool> onComplete, int timeout)
    {
      if (this.CanShowRewardVideo())
      {
        return true;
      }
      this.AsyncResponsePreProcess(() =>
      {
        if (onComplete != null) onComplete(false);
      });
      return false;
    }

    protected void CancelVideoBase()
    {
      this.isLoadedVideo = false;
    }

    protected void FetchVideoBase()
    {
      this.isFetchVideoRunning = false;
    }

    protected void FetchVideoBase(Action onLoaded)
    {
      this.isFetchVideoRunning = false;
      onLoaded();
    }

    protected void FetchVideoCompleted()
    {
      this.isFetchVideoRunning = false;
      this.isLoadedVideo = true;
    }

    protected void FetchVideoFailedToLoad()
    {
      this.isFetchVideoRunning = false;
      this.isLoadedVideo = false;
    }

    protected void ShowVideoOpened()
    {
      this.isLoadedVideo = false;
      this.AdControl.OnShown(AdControl.AdType.RewardVideo);
    }

    protected void LogInfo(string message)
    {
      // Uses the runtime subclass name, so a subclass named X logs "[X] message".
      Debug.Log("[" + this.GetType().Name + "] " + message);
    }

    protected void Log(string message)
    {
      this.LogInfo(message);
    }

    protected void log(string message)
    {
      this.LogInfo(message);
    }

    /// <summary>
    /// Joins the parts with spaces; ("load", "failed") becomes "[Name] load failed".
    /// </summary>
    protected void warning_log(params string[] messages)
    {
      Debug.LogWarning("[" + this.GetType().Name + "] " + string.Join(" ", messages));
    }
  }
}
