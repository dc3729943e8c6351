/*
 * Implements the ad service without any ad network and only logs and keeps flags. Init marks the
 * service ready and reports success at once. Interstitials and reward videos log and report
 * success at once. The banner is just a visibility flag, and a no-ads purchase blocks it.
 * SetFirstBannerDelay stores a deadline that the LazyShowBanner coroutine checks each frame before
 * it shows the banner. The coroutine waits while an Admob service has not yet checked GDPR
 * consent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using GoogleMobileAds.Api;
using UniRx.Async;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

namespace Qualetro
{
    public sealed class AdServiceEditor : AdServiceImpl
    {
        public override bool isInited { get; protected set; }

        private Dictionary<string, string> options;
        private bool isPurchasedNoAds;
        private bool bannerVisible;
        /// <summary>
        /// Deadline in Timestamp.now.seconds units. It is 0 until SetFirstBannerDelay runs, so any
        /// current time counts as past it.
        /// </summary>
        private int bannerAvailableTime;
        private bool isPastBannerDelay;
        private Task taskLazyShowBanner;

        public override void Init(
            Dictionary<string, string> options,
            bool isPurchasedNoAds = false,
            bool checkGDPRConsent = false,
            bool autoFetch = true,
            Action<bool> onInitialized = null
        )
        {
            this.options = options;
            this.isPurchasedNoAds = isPurchasedNoAds;
            isInited = true;
            onInitialized?.Invoke(true);
        }

        /// <summary>
        /// Makes the banner follow the purchase flag at once. Clearing the purchase shows the
        /// banner right away and ignores any first-banner delay.
        /// </summary>
        public override void SetNoAdsPurchased(bool purchased)
        {
            isPurchasedNoAds = purchased;

            if (isPurchasedNoAds)
            {
                HideBanner();
            }
            else
            {
                ShowBanner();
            }
        }

        public override void OpenTestSuite()
        {
        }

        public override bool isVisibleBanner => bannerVisible;

        public override void SetFirstBannerDelay(int duration)
        {
            // For example, a current time of 1000 and a duration of 30 give a deadline of 1030.
            bannerAvailableTime = Timestamp.now.seconds + duration;
        }

        public override void SetBannerPosition(AdBannerPositionType position)
        {
        }

        public override void ShowBanner(bool forceReload = false)
        {
            if (!isPurchasedNoAds)
            {
                Debug.LogFormat("[AdServiceEditor] Test banner showing. ");
                bannerVisible = true;
            }
            else
            {
                Debug.Log("[AdServiceEditor] Unable to show banner, no ads purchased");
            }
        }

        /// <summary>
        /// Polls once per frame. The deadline is tested only when the active service is not an
        /// Admob service that still lacks a GDPR consent check. Once the deadline has passed,
        /// ShowBanner runs, and it still honours a no-ads purchase.
        /// </summary>
        private IEnumerator LazyShowBanner()
        {
            while (!isPastBannerDelay)
            {
                var adsAdmob = AdControl.Instance.service as AdServiceAdmob;
                // Matches only a non-null AdServiceAdmob whose IsGDPRConsentChecked is false. A
                // null service or any other service type goes straight to the deadline test.
                if (adsAdmob is {IsGDPRConsentChecked: false})
                {
                    yield return null;
                }
                else
                {
                    var current = Timestamp.now.seconds;
                    isPastBannerDelay = current >= bannerAvailableTime;
                    yield return null;
                }
            }

            taskLazyShowBanner = null;
            ShowBanner();
        }

        public override void HideBanner(bool forceDestroy = false)
        {
            // With forceDestroy set, a pending lazy show is not stopped and can still make the
            // banner visible later.
            if (!forceDestroy)
            {
                taskLazyShowBanner?.Stop();
            }

            Debug.Log("[AdServiceEditor] Test banner hiding. ");
            bannerVisible = false;
        }

        /// <summary>
        /// The timeout is ignored, and the callback receives true before this method returns.
        /// </summary>
        public override void ShowInterstitial(Action<bool> onComplete = null, int timeout = 10)
        {
            Debug.Log("[AdServiceEditor] Showing test interstitial. Complete ads...");
            onComplete?.Invoke(true);
        }

        public override void ShowRewardVideo(Action<bool> onComplete = null, int timeout = 10)
        {
            Debug.Log("[AdServiceEditor] Showing test reward video. Complete ads...");
            onComplete?.Invoke(true);
        }
    }
}
