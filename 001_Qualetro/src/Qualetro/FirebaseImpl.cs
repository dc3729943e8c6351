/*
 * Sends each tracking call to Firebase Analytics as a logged event with string parameters. Every
 * event path goes through _CustomEvent, which drops the event until Init has run and otherwise
 * converts the dictionary to Firebase parameters. Params and With build those dictionaries from
 * name/value pairs, and Str formats numbers and booleans with the invariant culture. Because
 * parameterType is StringString, the base class converts object dictionaries and forwards them to
 * these string overrides.
 */
using Firebase.Analytics;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Qualetro
{
    public sealed class FirebaseImpl : AnalyticsImpl
    {
	/// <summary>
	/// Set only by Init. Until then, events and SetUserId are ignored.
	/// </summary>
	private bool isInitialized;
	/// <summary>
	/// Turns on collection without marking any instance initialized, so an instance's events stay
	/// suppressed until its Init runs.
	/// </summary>
	public static void InitOnly()
	{
		FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
	}
	private bool CanLogging()
	{
		return this.isInitialized;
	}
	/// <summary>
	/// Returns an empty array for a null dictionary, so events without parameters still log.
	/// </summary>
	private Firebase.Analytics.Parameter[] ConvertParams(Dictionary<string, string> parameters)
	{
		List<Firebase.Analytics.Parameter> list = new List<Firebase.Analytics.Parameter>();
		if (parameters != null)
		{
			foreach (KeyValuePair<string, string> pair in parameters)
			{
				list.Add(new Firebase.Analytics.Parameter(pair.Key, pair.Value));
			}
		}
		return list.ToArray();
	}
	private void _CustomEvent(string eventName, Dictionary<string, string> parameters)
	{
		if (this.CanLogging())
		{
			FirebaseAnalytics.LogEvent(eventName, this.ConvertParams(parameters));
		}
	}
	/// <summary>
	/// Purchase completions log under the literal name TRANSACTION, not one of the shared
	/// constants, with the price formatted by Str.
	/// </summary>
	private void _Transaction(string productId, float price)
	{
		this._CustomEvent("TRANSACTION", Params("product_id", productId, "price", Str(price)));
	}
	public override AnalyticParameterType parameterType => AnalyticParameterType.StringString;
	/// <summary>
	/// Options are not read. The instance is returned so construction and Init can chain.
	/// </summary>
	public override AnalyticsImpl Init([Optional] Dictionary<string, string> options)
	{
		InitOnly();
		this.isInitialized = true;
		return this;
	}
	public override void TrackClientError(string code, string where, [Optional] string desc)
	{
		this._CustomEvent(EVENT_ERROR_CLIENT, Params("code", code, "where", where, "desc", desc));
	}
	public override void TrackServerError(string code, string where, [Optional] string desc)
	{
		this._CustomEvent(EVENT_ERROR_SEREVR, Params("code", code, "where", where, "desc", desc));
	}
	public override void RecordCustomException(string name, string reason, string stackTrace)
	{
		this._CustomEvent(EVENT_CUSTOM_EXCEPTION, Params("name", name, "reason", reason, "stack_trace", stackTrace));
	}
	/// <summary>
	/// A null trace is passed on as null, which Params then leaves out of the event.
	/// </summary>
	public override void RecordCustomException(string name, string reason, StackTrace stackTrace)
	{
		this.RecordCustomException(name, reason, (stackTrace != null) ? stackTrace.ToString() : null);
	}
	public override void SetUserId(string uid, [Optional] string name)
	{
		if (this.CanLogging())
		{
			FirebaseAnalytics.SetUserId(uid);
		}
	}
	public override void TrackLogin(string uid, [Optional] string platformType)
	{
		this._CustomEvent(EVENT_LOGIN, Params("uid", uid, "platform", platformType));
	}
	public override void TrackView(string view, [Optional] string extra)
	{
		this._CustomEvent(EVENT_PAGE_VIEW, Params("view", view, "extra", extra));
	}
	public override void TrackPromotionClickDownload(string appId)
	{
		this._CustomEvent(EVENT_PROMOTION_CLICK, Params("app_id", appId));
	}
	public override void TrackPromotionInstalled(string appId)
	{
		this._CustomEvent(EVENT_PROMOTION_INSTALLED, Params("app_id", appId));
	}
	public override void TrackSocial(string action, int amount = 1)
	{
		this._CustomEvent(EVENT_SOCIAL, Params("action", action, "amount", Str(amount)));
	}
	/// <summary>
	/// Passes an empty dictionary so the dictionary overload alone builds the event, and With adds
	/// the view.
	/// </summary>
	public override void TrackWatchAds(string view)
	{
		this.TrackWatchAds(view, new Dictionary<string, string>());
	}
	public override void TrackWatchAds(string view, Dictionary<string, string> parameters)
	{
		this._CustomEvent(EVENT_WATCH, With(parameters, "view", view));
	}
	public override void TrackWatchAdsComplete(string view)
	{
		this.TrackWatchAdsComplete(view, new Dictionary<string, string>());
	}
	public override void TrackWatchAdsComplete(string view, Dictionary<string, string> parameters)
	{
		this._CustomEvent(EVENT_WATCH_COMPLETE, With(parameters, "view", view));
	}
	public override void TrackBuy(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
		this._CustomEvent(EVENT_BUY, Params("item", item, "amount", Str(amount), "where", where));
	}
	public override void TrackBuyComplete(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
		this._CustomEvent(EVENT_BUY_COMPLETE, Params("item", item, "amount", Str(amount), "where", where));
	}
	public override void TrackUse(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
		this._CustomEvent(EVENT_USE, Params("item", item, "amount", Str(amount), "where", where));
	}
	public override void TrackPurchasing(string productId, float price, [Optional] string desc)
	{
		this._CustomEvent(EVENT_PURCHASING, Params("product_id", productId, "price", Str(price), "desc", desc));
	}
	/// <summary>
	/// Only product_id and price reach the TRANSACTION event; desc is not sent.
	/// </summary>
	public override void TrackPurchaseComplete(string productId, float price, [Optional] string desc)
	{
		this._Transaction(productId, price);
	}
	public override void TrackTutorial(int tutorialId)
	{
		this._CustomEvent(EVENT_TUTORIAL_COMPLETE, Params("tutorial_id", Str(tutorialId)));
	}
	public override void TrackTutorialStart(int tutorialId)
	{
		this._CustomEvent("TUTORIAL_START", Params("tutorial_id", Str(tutorialId)));
	}
	/// <summary>
	/// Sends the same TUTORIAL_COMPLETE event as TrackTutorial.
	/// </summary>
	public override void TrackTutorialEnd(int tutorialId)
	{
		this.TrackTutorial(tutorialId);
	}
	public override void TrackPlaying(int gameId)
	{
		this._CustomEvent(EVENT_GAME_PLAYING, Params("game_id", Str(gameId)));
	}
	/// <summary>
	/// Sends the same GAME_PLAYING event as TrackPlaying.
	/// </summary>
	public override void TrackPlayingStart(int gameId)
	{
		this.TrackPlaying(gameId);
	}
	public override void TrackPlayingEnd(int gameId, float score, bool clear)
	{
		this.TrackPlayingEnd(gameId, score, clear, new Dictionary<string, string>());
	}
	/// <summary>
	/// The named values override same-named keys in parameters; for example, a caller's "score"
	/// entry is replaced by Str(score).
	/// </summary>
	public override void TrackPlayingEnd(int gameId, float score, bool clear, Dictionary<string, string> parameters)
	{
		this._CustomEvent(EVENT_GAME_CLEAR, With(parameters, "game_id", Str(gameId), "score", Str(score), "clear", Str(clear)));
	}
	public override void TrackCustomEvent(string eventName)
	{
		this._CustomEvent(eventName, null);
	}
	public override void TrackCustomEvent(string eventName, Dictionary<string, string> parameters)
	{
		this._CustomEvent(eventName, parameters);
	}
	// Parameters from name/value pairs; a value not given is left out.
	private static Dictionary<string, string> Params(params string[] pairs)
	{
		return With(new Dictionary<string, string>(), pairs);
	}
	/// <summary>
	/// Copies parameters so the caller's dictionary is not changed, then writes pairs taken two at
	/// a time. It skips null values and an unpaired final name. For example,
	/// With({"view":"old","a":"1"}, "view","home","x",null) gives {"view":"home","a":"1"}.
	/// </summary>
	private static Dictionary<string, string> With(Dictionary<string, string> parameters, params string[] pairs)
	{
		Dictionary<string, string> result = new Dictionary<string, string>(parameters ?? new Dictionary<string, string>());
		for (int i = 0; i + 1 < pairs.Length; i += 2)
		{
			if (pairs[i + 1] != null)
			{
				result[pairs[i]] = pairs[i + 1];
			}
		}
		return result;
	}
	/// <summary>
	/// Formats with the invariant culture, so 2.5f becomes "2.5" and true becomes "True" on any
	/// locale.
	/// </summary>
	private static string Str(IConvertible value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}
    }
}
