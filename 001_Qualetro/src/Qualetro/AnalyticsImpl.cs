/*
 * Defines a base analytics sink whose tracking methods all do nothing, so a subclass overrides
 * only the events its backend supports. Subclasses share its event-name constants. Methods that
 * take a parameter dictionary come in string-object and string-string pairs. The subclass's
 * parameterType picks the form it handles, and the other overload converts its dictionary and
 * forwards to that form. Init returns the same instance so a caller can chain it after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace Qualetro


{
    public class AnalyticsImpl
    {
        /// <summary>
        /// Event names that subclasses pass to their backend as the event identifier.
        /// </summary>
        public const string EVENT_ERROR_CLIENT = "ERROR_CLIENT";
        public const string EVENT_ERROR_SEREVR = "ERROR_SEREVR";
        public const string EVENT_CUSTOM_EXCEPTION = "CUSTOM_EXCEPTION";
        public const string EVENT_LOGIN = "LOGIN";
        public const string EVENT_PAGE_VIEW = "PAGE_VIEW";
        public const string EVENT_PROMOTION_CLICK = "PROMOTION_CLICK";
        public const string EVENT_PROMOTION_INSTALLED = "PROMOTION_INSTALLED";
        public const string EVENT_SOCIAL = "SOCIAL";
        public const string EVENT_WATCH = "WATCH";
        public const string EVENT_WATCH_COMPLETE = "WATCH_COMPLETE";
        public const string EVENT_BUY = "BUY";
        public const string EVENT_BUY_COMPLETE = "BUY_COMPLETE";
        public const string EVENT_USE = "USE";
        public const string EVENT_PURCHASING = "PURCHASING";
        public const string EVENT_TUTORIAL_COMPLETE = "TUTORIAL_COMPLETE";
        public const string EVENT_GAME_PLAYING = "GAME_PLAYING";
        public const string EVENT_GAME_CLEAR = "GAME_CLEAR";
        /// <summary>
        /// Turns each value into text with the invariant culture, so a float 1.5 becomes "1.5"
        /// whatever the device locale. A null dictionary gives null.
        /// </summary>
        private static Dictionary<string, string> ConvertParameters(Dictionary<string, object> parameters)
	{
		return parameters?.ToDictionary(pair => pair.Key, pair => Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
	}
	/// <summary>
	/// Widens the string values to object without changing them. A null dictionary gives null.
	/// </summary>
	private static Dictionary<string, object> ConvertParameters(Dictionary<string, string> parameters)
	{
		return parameters?.ToDictionary(pair => pair.Key, pair => (object)pair.Value);
	}
	/// <summary>
	/// There is no setter here, so the base reports the enum's default value. A subclass overrides
	/// it to name the dictionary form it handles.
	/// </summary>
	public virtual AnalyticParameterType parameterType { get; }
	/// <summary>
	/// Does no setup in the base and returns the same instance for chaining.
	/// </summary>
	public virtual AnalyticsImpl Init([Optional] Dictionary<string, string> options)
	{
		return this;
	}
	public virtual void TrackClientError(string code, string where, [Optional] string desc)
	{
	}
	public virtual void TrackServerError(string code, string where, [Optional] string desc)
	{
	}
	public virtual void RecordCustomException(string name, string reason, string stackTrace)
	{
	}
	public virtual void RecordCustomException(string name, string reason, StackTrace stackTrace)
	{
	}
	public virtual void SetUserId(string uid, [Optional] string name)
	{
	}
	public virtual void TrackLogin(string uid, [Optional] string platformType)
	{
	}
	public virtual void TrackView(string view, [Optional] string extra)
	{
	}
	public virtual void TrackPromotionClickDownload(string appId)
	{
	}
	public virtual void TrackPromotionInstalled(string appId)
	{
	}
	public virtual void TrackSocial(string action, int amount = 1)
	{
	}
	public virtual void TrackWatchAds(string view)
	{
	}
	/// <summary>
	/// Forwarding goes one way, chosen by parameterType. With StringString, this overload converts
	/// and calls the string overload. With StringObject, the string overload converts and calls
	/// this one. Only one condition can hold, so the two never call each other back and forth, and
	/// with neither value both do nothing.
	/// </summary>
	public virtual void TrackWatchAds(string view, Dictionary<string, object> parameters)
	{
		if (this.parameterType == AnalyticParameterType.StringString) this.TrackWatchAds(view, ConvertParameters(parameters));
	}
	public virtual void TrackWatchAds(string view, Dictionary<string, string> parameters)
	{
		if (this.parameterType == AnalyticParameterType.StringObject) this.TrackWatchAds(view, ConvertParameters(parameters));
	}
	public virtual void TrackWatchAdsComplete(string view)
	{
	}
	/// <summary>
	/// Forwards the same one-way way as TrackWatchAds.
	/// </summary>
	public virtual void TrackWatchAdsComplete(string view, Dictionary<string, object> parameters)
	{
		if (this.parameterType == AnalyticParameterType.StringString) this.TrackWatchAdsComplete(view, ConvertParameters(parameters));
	}
	public virtual void TrackWatchAdsComplete(string view, Dictionary<string, string> parameters)
	{
		if (this.parameterType == AnalyticParameterType.StringObject) this.TrackWatchAdsComplete(view, ConvertParameters(parameters));
	}
	/// <summary>
	/// DefaultParameterValue(1) makes amount 1 when a caller leaves it out.
	/// </summary>
	public virtual void TrackBuy(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
	}
	public virtual void TrackBuyComplete(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
	}
	public virtual void TrackUse(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
	}
	public virtual void TrackPurchasing(string productId, float price, [Optional] string desc)
	{
	}
	public virtual void TrackPurchaseComplete(string productId, float price, [Optional] string desc)
	{
	}
	public virtual void TrackTutorial(int tutorialId)
	{
	}
	public virtual void TrackTutorialStart(int tutorialId)
	{
	}
	public virtual void TrackTutorialEnd(int tutorialId)
	{
	}
	public virtual void TrackPlaying(int gameId)
	{
	}
	public virtual void TrackPlayingStart(int gameId)
	{
	}
	public virtual void TrackPlayingEnd(int gameId, float score, bool clear)
	{
	}
	/// <summary>
	/// Forwards like TrackWatchAds. Score and clear pass through unchanged.
	/// </summary>
	public virtual void TrackPlayingEnd(int gameId, float score, bool clear, Dictionary<string, object> parameters)
	{
		if (this.parameterType == AnalyticParameterType.StringString) this.TrackPlayingEnd(gameId, score, clear, ConvertParameters(parameters));
	}
	public virtual void TrackPlayingEnd(int gameId, float score, bool clear, Dictionary<string, string> parameters)
	{
		if (this.parameterType == AnalyticParameterType.StringObject) this.TrackPlayingEnd(gameId, score, clear, ConvertParameters(parameters));
	}
	public virtual void TrackCustomEvent(string eventName)
	{
	}
	/// <summary>
	/// A null dictionary converts to null and is still forwarded, so the receiving overload gets
	/// null parameters.
	/// </summary>
	public virtual void TrackCustomEvent(string eventName, Dictionary<string, object> parameters)
	{
		if (this.parameterType == AnalyticParameterType.StringString) this.TrackCustomEvent(eventName, ConvertParameters(parameters));
	}
	public virtual void TrackCustomEvent(string eventName, Dictionary<string, string> parameters)
	{
		if (this.parameterType == AnalyticParameterType.StringObject) this.TrackCustomEvent(eventName, ConvertParameters(parameters));
	}
    }

}
