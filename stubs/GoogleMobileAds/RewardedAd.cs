// Stand-in for the Google Mobile Ads plugin's RewardedAd (an ad service, not rebuilt): it loads at once; shown, it opens, earns
// its reward and closes at once; nothing is drawn.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardedAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public RewardedAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public event EventHandler<EventArgs> OnAdLoaded;

        public event EventHandler<AdErrorEventArgs> OnAdFailedToLoad;

        public event EventHandler<EventArgs> OnAdOpening;

        public event EventHandler<AdErrorEventArgs> OnAdFailedToShow;

        public event EventHandler<Reward> OnUserEarnedReward;

        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                OnAdFailedToShow?.Invoke(this, new AdErrorEventArgs { Message = "not loaded" });
                return;
            }
            loaded = false;
            Debug.Log("[GoogleMobileAds] rewarded ad " + adUnitId + " shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnUserEarnedReward?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
