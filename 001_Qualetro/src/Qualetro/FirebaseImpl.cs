using Firebase.Analytics;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Qualetro
{
    public sealed class FirebaseImpl : AnalyticsImpl
    {
	private bool isInitialized;
	public static void InitOnly()
	{
	}
	private bool CanLogging()
	{
		return false;
	}
	private Firebase.Analytics.Parameter[] ConvertParams(Dictionary<string, string> parameters)
	{
		return null;
	}
	private void _CustomEvent(string eventName, Dictionary<string, string> parameters)
	{
	}
	private void _Transaction(string productId, float price)
	{
	}
	public override AnalyticParameterType parameterType { get; }
	public override AnalyticsImpl Init([Optional] Dictionary<string, string> options)
	{
		return null;
	}
	public override void TrackClientError(string code, string where, [Optional] string desc)
	{
	}
	public override void TrackServerError(string code, string where, [Optional] string desc)
	{
	}
	public override void RecordCustomException(string name, string reason, string stackTrace)
	{
	}
	public override void RecordCustomException(string name, string reason, StackTrace stackTrace)
	{
	}
	public override void SetUserId(string uid, [Optional] string name)
	{
	}
	public override void TrackLogin(string uid, [Optional] string platformType)
	{
	}
	public override void TrackView(string view, [Optional] string extra)
	{
	}
	public override void TrackPromotionClickDownload(string appId)
	{
	}
	public override void TrackPromotionInstalled(string appId)
	{
	}
	public override void TrackSocial(string action, int amount = 1)
	{
	}
	public override void TrackWatchAds(string view)
	{
	}
	public override void TrackWatchAds(string view, Dictionary<string, string> parameters)
	{
	}
	public override void TrackWatchAdsComplete(string view)
	{
	}
	public override void TrackWatchAdsComplete(string view, Dictionary<string, string> parameters)
	{
	}
	public override void TrackBuy(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
	}
	public override void TrackBuyComplete(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
	}
	public override void TrackUse(string item, [Optional][DefaultParameterValue(1)] int amount, [Optional] string where)
	{
	}
	public override void TrackPurchasing(string productId, float price, [Optional] string desc)
	{
	}
	public override void TrackPurchaseComplete(string productId, float price, [Optional] string desc)
	{
	}
	public override void TrackTutorial(int tutorialId)
	{
	}
	public override void TrackTutorialStart(int tutorialId)
	{
	}
	public override void TrackTutorialEnd(int tutorialId)
	{
	}
	public override void TrackPlaying(int gameId)
	{
	}
	public override void TrackPlayingStart(int gameId)
	{
	}
	public override void TrackPlayingEnd(int gameId, float score, bool clear)
	{
	}
	public override void TrackPlayingEnd(int gameId, float score, bool clear, Dictionary<string, string> parameters)
	{
	}
	public override void TrackCustomEvent(string eventName)
	{
	}
	public override void TrackCustomEvent(string eventName, Dictionary<string, string> parameters)
	{
	}
    }
}
