using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine.SocialPlatforms;
using Debug = UnityEngine.Debug;

namespace Qualetro
{
    public sealed class AnalyticControl
    {
        private static AnalyticsImpl impl;

        public static void Init(AnalyticsImpl impl, Dictionary<string, string> options = null)
        {
        }
        
        public static void Init(Dictionary<string, string> options = null)
        {
        }

        public static void TrackClientError(string code, string where, string desc = null)
        {
        }

        public static void TrackServerError(string code, string where, string desc = null)
        {
        }

        public static void RecordCustomException(string name, string reason, string stackTrace)
        {
        }

        public static void RecordCustomException(string name, string reason, StackTrace stackTrace)
        {
        }

        public static void SetUserId(string uid, string name = null)
        {
        }

        public static void TrackLogin(string uid, string platformType = null)
        {
        }

        public static void TrackView(string view, string extra = null)
        {
        }

        public static void TrackPromotionClickDownload(string appId)
        {
        }

        public static void TrackPromotionInstalled(string appId)
        {
        }

        public static void TrackSocial(string action, int amount = 1)
        {
        }

        public static void TrackWatchAds(string view)
        {
        }

        public static void TrackWatchAds(string view, Dictionary<string, object> parameters)
        {
        }

        public static void TrackWatchAds(string view, Dictionary<string, string> parameters)
        {
        }

        public static void TrackWatchAdsComplete(string view)
        {
        }

        public static void TrackWatchAdsComplete(string view, Dictionary<string, object> parameters)
        {
        }

        public static void TrackWatchAdsComplete(string view, Dictionary<string, string> parameters)
        {
        }

        public static void TrackBuy(string item, int amount = 1, string where = null)
        {
        }

        public static void TrackBuyComplete(string item, int amount = 1, string where = null)
        {
        }

        public static void TrackUse(string item, int amount = 1, string where = null)
        {
        }

        public static void TrackPurchasing(string productId, float price, string desc = null)
        {
        }

        public static void TrackPurchaseComplete(string productId, float price, string desc = null)
        {
        }

        public static void TrackTutorial(int tutorialId)
        {
        }

        public static void TrackTutorialStart(int tutorialId)
        {
        }

        public static void TrackTutorialEnd(int tutorialId)
        {
        }

        public static void TrackPlaying(int gameId)
        {
        }

        public static void TrackPlayingStart(int gameId)
        {
        }

        public static void TrackPlayingEnd(int gameId, float score, bool clear)
        {
        }

        public static void TrackPlayingEnd(int gameId, float score, bool clear,
            Dictionary<string, object> parameters)
        {
        }

        public static void TrackPlayingEnd(int gameId, float score, bool clear,
            Dictionary<string, string> parameters)
        {
        }

        public static void TrackCustomEvent(string eventName)
        {
        }

        public static void TrackCustomEvent(string eventName, Dictionary<string, object> parameters)
        {
        }

        public static void TrackCustomEvent(string eventName, Dictionary<string, string> parameters)
        {
        }
    }
}
