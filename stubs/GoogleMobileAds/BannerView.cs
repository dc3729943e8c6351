// Stand-in for the Google Mobile Ads plugin's BannerView (an ad service, not rebuilt): a banner loads at once and shows and
// hides; nothing is drawn.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdSize size;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
        }

        public event EventHandler<EventArgs> OnAdLoaded;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public event EventHandler<EventArgs> OnAdOpening;

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Debug.Log("[GoogleMobileAds] banner " + adUnitId + " shown");
        }

        public void Hide()
        {
            Debug.Log("[GoogleMobileAds] banner " + adUnitId + " hidden");
        }

        public void Destroy()
        {
        }

        public float GetHeightInPixels()
        {
            return size.Height;
        }

        public float GetWidthInPixels()
        {
            return size.Width;
        }
    }
}
