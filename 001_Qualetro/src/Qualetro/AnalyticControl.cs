/*
 * Gives the app one static entry point for analytics and forwards each call to a single
 * AnalyticsImpl picked at startup. Init either takes an implementation directly or builds one from
 * the "service" option. The first Init that yields a non-null result wins, and later calls change
 * nothing. The stored object is whatever the implementation's Init returns, which may not be the
 * instance passed in. Every tracking method does nothing until Init has succeeded, so events sent
 * earlier are dropped rather than queued.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine.SocialPlatforms;
using Debug = UnityEngine.Debug;

namespace Qualetro
{
    public sealed class AnalyticControl
    {
        /// <summary>
        /// Shared by all callers. It stays null until the first Init succeeds, and nothing in this
        /// class replaces or clears it afterwards.
        /// </summary>
        private static AnalyticsImpl impl;

        /// <summary>
        /// If impl.Init returns null, the field stays empty and a later Init can try again. A null
        /// impl throws NullReferenceException while the field is still empty.
        /// </summary>
        public static void Init(AnalyticsImpl impl, Dictionary<string, string> options = null)
        {
            if (AnalyticControl.impl == null)
            {
                AnalyticControl.impl = impl.Init(options);
            }
        }
        
        // The service that the option "service" names (an AnalyticServiceType).
        public static void Init(Dictionary<string, string> options = null)
        {
            AnalyticServiceType type;
            // Without options, without the key, or with a value that does not parse, nothing is
            // initialized. Enum.TryParse is case-sensitive here, so "google" fails. Numeric
            // strings also parse, so "99" succeeds even if no member has that value.
            if (options == null || !options.ContainsKey("service") || !System.Enum.TryParse(options["service"], out type))
            {
                return;
            }
            switch (type)
            {
                case AnalyticServiceType.Google:
                    Init(new FirebaseImpl(), options);
                    break;
                case AnalyticServiceType.Fabric:
                    Init(new FabricImpl(), options);
                    break;
                case AnalyticServiceType.Facebook:
                    Init(new FacebookImpl(), options);
                    break;
                // Catches every other member, plus undefined numeric values such as 99, and falls
                // back to the base AnalyticsImpl.
                default:
                    Init(new AnalyticsImpl(), options);
                    break;
            }
        }

        /// <summary>
        /// Each public method below follows the same guard, so a call made before Init is silently
        /// dropped.
        /// </summary>
        public static void TrackClientError(string code, string where, string desc = null)
        {
            if (impl != null)
            {
                impl.TrackClientError(code, where, desc);
            }
        }

        public static void TrackServerError(string code, string where, string desc = null)
        {
            if (impl != null)
            {
                impl.TrackServerError(code, where, desc);
            }
        }

        /// <summary>
        /// Records an exception whose stack trace is already a string. The next overload takes a
        /// System.Diagnostics.StackTrace object instead, and both forward their arguments
        /// unchanged.
        /// </summary>
        public static void RecordCustomException(string name, string reason, string stackTrace)
        {
            if (impl != null)
            {
                impl.RecordCustomException(name, reason, stackTrace);
            }
        }

        public static void RecordCustomException(string name, string reason, StackTrace stackTrace)
        {
            if (impl != null)
            {
                impl.RecordCustomException(name, reason, stackTrace);
            }
        }

        public static void SetUserId(string uid, string name = null)
        {
            if (impl != null)
            {
                impl.SetUserId(uid, name);
            }
        }

        public static void TrackLogin(string uid, string platformType = null)
        {
            if (impl != null)
            {
                impl.TrackLogin(uid, platformType);
            }
        }

        public static void TrackView(string view, string extra = null)
        {
            if (impl != null)
            {
                impl.TrackView(view, extra);
            }
        }

        public static void TrackPromotionClickDownload(string appId)
        {
            if (impl != null)
            {
                impl.TrackPromotionClickDownload(appId);
            }
        }

        public static void TrackPromotionInstalled(string appId)
        {
            if (impl != null)
            {
                impl.TrackPromotionInstalled(appId);
            }
        }

        public static void TrackSocial(string action, int amount = 1)
        {
            if (impl != null)
            {
                impl.TrackSocial(action, amount);
            }
        }

        public static void TrackWatchAds(string view)
        {
            if (impl != null)
            {
                impl.TrackWatchAds(view);
            }
        }

        /// <summary>
        /// The object-valued and string-valued dictionary overloads are chosen at compile time from
        /// the argument's declared type. A bare null literal as the dictionary argument matches
        /// both and does not compile.
        /// </summary>
        public static void TrackWatchAds(string view, Dictionary<string, object> parameters)
        {
            if (impl != null)
            {
                impl.TrackWatchAds(view, parameters);
            }
        }

        public static void TrackWatchAds(string view, Dictionary<string, string> parameters)
        {
            if (impl != null)
            {
                impl.TrackWatchAds(view, parameters);
            }
        }

        public static void TrackWatchAdsComplete(string view)
        {
            if (impl != null)
            {
                impl.TrackWatchAdsComplete(view);
            }
        }

        public static void TrackWatchAdsComplete(string view, Dictionary<string, object> parameters)
        {
            if (impl != null)
            {
                impl.TrackWatchAdsComplete(view, parameters);
            }
        }

        public static void TrackWatchAdsComplete(string view, Dictionary<string, string> parameters)
        {
            if (impl != null)
            {
                impl.TrackWatchAdsComplete(view, parameters);
            }
        }

        /// <summary>
        /// The amount defaults to 1 and where defaults to null. The two purchase-flow methods below
        /// share these defaults.
        /// </summary>
        public static void TrackBuy(string item, int amount = 1, string where = null)
        {
            if (impl != null)
            {
                impl.TrackBuy(item, amount, where);
            }
        }

        public static void TrackBuyComplete(string item, int amount = 1, string where = null)
        {
            if (impl != null)
            {
                impl.TrackBuyComplete(item, amount, where);
            }
        }

        public static void TrackUse(string item, int amount = 1, string where = null)
        {
            if (impl != null)
            {
                impl.TrackUse(item, amount, where);
            }
        }

        /// <summary>
        /// The price is forwarded as a float with no currency conversion or rounding here.
        /// </summary>
        public static void TrackPurchasing(string productId, float price, string desc = null)
        {
            if (impl != null)
            {
                impl.TrackPurchasing(productId, price, desc);
            }
        }

        public static void TrackPurchaseComplete(string productId, float price, string desc = null)
        {
            if (impl != null)
            {
                impl.TrackPurchaseComplete(productId, price, desc);
            }
        }

        /// <summary>
        /// The tutorial id is passed through as-is. Start, end and plain tracking are separate
        /// calls, and nothing here checks their order or pairing.
        /// </summary>
        public static void TrackTutorial(int tutorialId)
        {
            if (impl != null)
            {
                impl.TrackTutorial(tutorialId);
            }
        }

        public static void TrackTutorialStart(int tutorialId)
        {
            if (impl != null)
            {
                impl.TrackTutorialStart(tutorialId);
            }
        }

        public static void TrackTutorialEnd(int tutorialId)
        {
            if (impl != null)
            {
                impl.TrackTutorialEnd(tutorialId);
            }
        }

        /// <summary>
        /// The game id identifies the session for the start and end calls below, and nothing here
        /// checks that they pair up.
        /// </summary>
        public static void TrackPlaying(int gameId)
        {
            if (impl != null)
            {
                impl.TrackPlaying(gameId);
            }
        }

        public static void TrackPlayingStart(int gameId)
        {
            if (impl != null)
            {
                impl.TrackPlayingStart(gameId);
            }
        }

        /// <summary>
        /// Sends the score and a clear flag. The overloads below add an object-valued or
        /// string-valued parameter dictionary.
        /// </summary>
        public static void TrackPlayingEnd(int gameId, float score, bool clear)
        {
            if (impl != null)
            {
                impl.TrackPlayingEnd(gameId, score, clear);
            }
        }

        public static void TrackPlayingEnd(int gameId, float score, bool clear,
            Dictionary<string, object> parameters)
        {
            if (impl != null)
            {
                impl.TrackPlayingEnd(gameId, score, clear, parameters);
            }
        }

        public static void TrackPlayingEnd(int gameId, float score, bool clear,
            Dictionary<string, string> parameters)
        {
            if (impl != null)
            {
                impl.TrackPlayingEnd(gameId, score, clear, parameters);
            }
        }

        /// <summary>
        /// Sends an event with no parameters. The dictionary overloads follow the same compile-time
        /// overload rule as TrackWatchAds.
        /// </summary>
        public static void TrackCustomEvent(string eventName)
        {
            if (impl != null)
            {
                impl.TrackCustomEvent(eventName);
            }
        }

        public static void TrackCustomEvent(string eventName, Dictionary<string, object> parameters)
        {
            if (impl != null)
            {
                impl.TrackCustomEvent(eventName, parameters);
            }
        }

        public static void TrackCustomEvent(string eventName, Dictionary<string, string> parameters)
        {
            if (impl != null)
            {
                impl.TrackCustomEvent(eventName, parameters);
            }
        }
    }
}
