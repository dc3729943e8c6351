/*
 * Keeps rating-prompt state in persistent preferences under the key constants. Init runs once per
 * launch with the build version, ShouldPrompt checks that state against the caller's rules, and
 * ShowPrompt records the ask and opens the review page. Init should come first so the first-launch
 * time exists and the count includes this launch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	public sealed class RateControl : SingletonMB<RateControl>
	{
		public const string LAST_VERSION = "_RATE_LAST_VERSION";

		public const string FIRST_LAUNCH_TIME = "_RATE_FIRST_LAUNCH_TIME";

		public const string CHECK_COUNT = "_RATE_CHECK_COUNT";

		public const string ASKED = "_RATE_ASKED";

		public const string LAST_ASKED_TIME = "_RATE_LAST_ASKED_TIME";

		public const string RATED = "_RATE_RATED";

		private int timeSinceFirstLaunch => (int)(DateTime.Now - PlayerPrefsEnvelope.GetDateTime("_RATE_FIRST_LAUNCH_TIME")).TotalMinutes;

		private int timeSinceLastAsked => (int)(DateTime.Now - PlayerPrefsEnvelope.GetDateTime("_RATE_LAST_ASKED_TIME")).TotalMinutes;

		private bool asked => PlayerPrefsEnvelope.GetInt("_RATE_ASKED") == 1;

		private bool rated => PlayerPrefsEnvelope.GetInt("_RATE_RATED") == 1;

		public void Init(int version)
		{
			// A higher version resets the count and the asked and rated flags but keeps the
			// first-launch time, so launch minutes keep counting across updates.
			if (PlayerPrefsEnvelope.GetInt("_RATE_LAST_VERSION") < version)
			{
				PlayerPrefsEnvelope.SetInt("_RATE_LAST_VERSION", version);
				PlayerPrefsEnvelope.SetInt("_RATE_CHECK_COUNT", 0);
				PlayerPrefsEnvelope.SetInt("_RATE_ASKED", 0);
				PlayerPrefsEnvelope.SetInt("_RATE_LAST_ASKED_TIME", 0);
				PlayerPrefsEnvelope.SetInt("_RATE_RATED", 0);
			}
			if (!PlayerPrefsEnvelope.HasKey("_RATE_FIRST_LAUNCH_TIME"))
			{
				PlayerPrefsEnvelope.SetDateTime("_RATE_FIRST_LAUNCH_TIME", DateTime.Now);
			}
			// Counted on every Init; right after a version reset this makes the count 1.
			PlayerPrefsEnvelope.SetInt("_RATE_CHECK_COUNT", PlayerPrefsEnvelope.GetInt("_RATE_CHECK_COUNT") + 1);
		}

		/// <summary>
		/// Never once rated. Once prompts at once; ConditionPassed when every rule is met (minutes since
		/// the first launch, launches counted, minutes since last asked). A repeat type of Once asks
		/// only while not yet asked; Rated goes on asking until the player rates.
		/// </summary>
		public bool ShouldPrompt(RatePromptType promptType, RatePromptRepeatType repeatType, List<RatePromptRule> rules)
		{
			if (rated || promptType == RatePromptType.None || (repeatType == RatePromptRepeatType.Once && asked))
			{
				return false;
			}
			if (promptType == RatePromptType.Once)
			{
				return true;
			}
			foreach (RatePromptRule rule in rules)
			{
				// Any condition other than LaunchTime or Count is measured in minutes since the
				// last ask.
				int value = rule.condition == RateCondition.LaunchTime ? timeSinceFirstLaunch
					: rule.condition == RateCondition.Count ? PlayerPrefsEnvelope.GetInt("_RATE_CHECK_COUNT")
					: timeSinceLastAsked;
				// Rules are minimums and all must hold: a Count rule of 3 fails while the count is
				// 2.
				if (value < rule.amount)
				{
					return false;
				}
			}
			return true;
		}

		public void ShowPrompt(string appId = null)
		{
			PlayerPrefsEnvelope.SetInt("_RATE_ASKED", 1);
			PlayerPrefsEnvelope.SetDateTime("_RATE_LAST_ASKED_TIME", DateTime.Now);
			PlayerPrefsEnvelope.Save();
			Application.OpenURL(AppHelper.reviewUrl);
			// Rated is set straight after the page opens, so ShouldPrompt returns false from then
			// on.
			PlayerPrefsEnvelope.SetInt("_RATE_RATED", 1);
			PlayerPrefsEnvelope.Save();
		}
	}
}
