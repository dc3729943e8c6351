/*
 * Wraps Unity's Social API as a singleton for sign-in, leaderboards and achievements, and keeps
 * the player's sign-in history in PlayerPrefs flags. Login arms a delayed Task and calls
 * Authenticate, and both the platform answer and that delay end in _OnAuthenticate.
 * _OnAuthenticate stops the delay, records the result, loads achievements on success, then runs
 * the registered finish handler and the one-shot caller callback. Check uses the stored flag to
 * decide whether to sign in again without asking. Score loading turns platform IScore arrays into
 * UserRank objects, taking names and images from the local user or from profiles cached by
 * LoadProfile.
 */
namespace Qualetro
{
	using System;
	using System.Collections.Generic;
	using Qualetro;
	using UnityEngine;
	using UnityEngine.SocialPlatforms;

	public sealed class SocialControl : SingletonMB<SocialControl>
	{
		/// <summary>
		/// PlayerPrefs key set to 1 by every Login call and read by isFirstAccess.
		/// </summary>
		public const string SOCIAL_ACCESSED = "_SOCIAL_ACCESSED";

		/// <summary>
		/// PlayerPrefs key set to 1 on a successful sign-in and to 0 by Logout; Check reads it to
		/// decide on a silent retry.
		/// </summary>
		public const string SOCIAL_LOGGED_IN = "_SOCIAL_LOGGED_IN";

		/// <summary>
		/// PlayerPrefs key set to 1 on the first successful sign-in; nothing here resets it.
		/// </summary>
		public const string SOCIAL_FIRST_LOGIN = "_SOCIAL_FIRST_LOGIN";

		private string sceneName;

		private Action onStartLogin;

		private Action<bool> onFinishLogin;

		private bool isInitialized;

		private bool isLoggedIn;

		/// <summary>
		/// Pending timeout from Login; stopped and cleared by _OnAuthenticate or by the next Login.
		/// </summary>
		private Task checkTimeout;

		/// <summary>
		/// Profile cache filled only by LoadProfile; ParseScores reads it for players other than
		/// the local user.
		/// </summary>
		private Dictionary<string, IUserProfile> userProfiles = new Dictionary<string, IUserProfile>();

		/// <summary>
		/// Stays null until achievements load after a successful sign-in, and until then
		/// SetAchievement reports everything.
		/// </summary>
		private Dictionary<string, SocialControl.AchievementInfo> syncedAchievements;

		/// <summary>
		/// Caller callback for the sign-in in progress; only one is held, so a second Login before
		/// the answer replaces the first.
		/// </summary>
		private Action<bool> onLoginCallback;

		public bool isFirstAccess
		{
			get
			{
				return PlayerPrefs.GetInt(SocialControl.SOCIAL_ACCESSED, 0) == 0;
			}
		}

		public bool isLogInSuccessed
		{
			get
			{
				return this.isLoggedIn;
			}
		}

		public bool canUse
		{
			get
			{
				// Reads the platform directly, unlike isLoggedIn, which is a cached copy that
				// Logout can set false while this stays true.
				return Social.localUser != null && Social.localUser.authenticated;
			}
		}

		public bool isFirstLogin
		{
			get
			{
				return PlayerPrefs.GetInt(SocialControl.SOCIAL_FIRST_LOGIN, 0) == 0;
			}
		}

		public string type
		{
			get
			{
				if (Social.localUser != null)
				{
					return Social.localUser.GetType().Name;
				}
				return null;
			}
		}

		public string userId
		{
			get
			{
				if (Social.localUser != null && Social.localUser.authenticated)
				{
					return Social.localUser.id;
				}
				return null;
			}
		}

		public string userName
		{
			get
			{
				if (Social.localUser != null && Social.localUser.authenticated)
				{
					return Social.localUser.userName;
				}
				return null;
			}
		}


		private void Awake()
		{
			this.isInitialized = true;
			this.UpdateLoginState();
		}

		public void RegistLoginHandle(Action onStartLogin, Action<bool> onFinishLogin)
		{
			this.onStartLogin = onStartLogin;
			this.onFinishLogin = onFinishLogin;
		}

		public void ClearLoginHandle()
		{
			this.onStartLogin = null;
			this.onFinishLogin = null;
		}

		/// <summary>
		/// Signs in again without asking when the player was signed in before (or when forced);
		/// otherwise reports the current state.
		/// </summary>
		public void Check(Action<bool> callback, bool forceRetry = false)
		{
			// Example: the stored flag is 1 and the platform user is not authenticated, so sign-in
			// runs again with a timeout; forceRetry does the same without the flag.
			if (!this.canUse && (forceRetry || PlayerPrefs.GetInt(SocialControl.SOCIAL_LOGGED_IN, 0) == 1))
			{
				this.Login(callback, false);
				return;
			}
			this.UpdateLoginState();
			callback?.Invoke(this.isLoggedIn);
		}

		public void Login(Action<bool> callback, bool ignoreTimeout = false)
		{
			PlayerPrefs.SetInt(SocialControl.SOCIAL_ACCESSED, 1);
			this.onStartLogin?.Invoke();
			// Stops the delay from an earlier Login so it cannot fire into this attempt.
			this.checkTimeout?.Stop();
			if (!ignoreTimeout)
			{
				// If the platform has not answered when the delay ends, the sign-in counts as
				// failed.
				this.checkTimeout = Task.Delay(30f, () => this._OnAuthenticate(false));
			}
			this._Login(callback);
		}

		private void _Login(Action<bool> callback)
		{
			this.onLoginCallback = callback;
			Social.localUser.Authenticate(this._OnAuthenticate);
		}

		private void _OnAuthenticate(bool success)
		{
			this.checkTimeout?.Stop();
			this.checkTimeout = null;
			this.isLoggedIn = success;
			if (success)
			{
				PlayerPrefs.SetInt(SocialControl.SOCIAL_LOGGED_IN, 1);
				PlayerPrefs.SetInt(SocialControl.SOCIAL_FIRST_LOGIN, 1);
				this.LoadAchievements();
			}
			this.onFinishLogin?.Invoke(success);
			// The callback is cleared before it runs, so a late platform answer after a timeout
			// updates state but does not call the caller twice.
			Action<bool> callback = this.onLoginCallback;
			this.onLoginCallback = null;
			callback?.Invoke(success);
		}

		private void LoadAchievements()
		{
			Social.LoadAchievements(this.OnLoadAchievements);
		}

		private void OnLoadAchievements(IAchievement[] achievements)
		{
			// Each load replaces the whole table instead of merging into it.
			this.syncedAchievements = new Dictionary<string, SocialControl.AchievementInfo>();
			foreach (IAchievement achievement in achievements)
			{
				this.syncedAchievements[achievement.id] = new SocialControl.AchievementInfo { progress = (float)achievement.percentCompleted, completed = achievement.completed };
			}
		}

		public void Logout(Action<bool> callback = null)
		{
			// Only local state and the stored flag change; the platform session is left as is, and
			// the callback always gets true.
			this.isLoggedIn = false;
			PlayerPrefs.SetInt(SocialControl.SOCIAL_LOGGED_IN, 0);
			callback?.Invoke(true);
		}

		public void UpdateLoginState()
		{
			this.isLoggedIn = this.canUse;
		}

		public void LoadProfile(string uid, Action<IUserProfile> callback)
		{
			// A cache hit answers at once, before this method returns.
			if (this.userProfiles.TryGetValue(uid, out IUserProfile profile))
			{
				callback(profile);
				return;
			}
			Social.LoadUsers(new string[] { uid }, delegate (IUserProfile[] users)
			{
				// Failed lookups are not cached, so the next call asks the platform again.
				profile = users.Length > 0 ? users[0] : null;
				if (profile != null)
				{
					this.userProfiles[uid] = profile;
				}
				callback(profile);
			});
		}

		public void SetScore(string id, int score, Action<bool> callback = null)
		{
			if (!this.canUse)
			{
				callback?.Invoke(false);
				return;
			}
			Social.ReportScore(score, id, delegate (bool success)
			{
				callback?.Invoke(success);
			});
		}

		public void LoadScores(string id, int rankFrom, int rankLength, Action<SocialControl.UserRanks> callback)
		{
			ILeaderboard leaderboard = Social.CreateLeaderboard();
			leaderboard.id = id;
			// Range takes a starting rank and a count, e.g. (1, 10) for the first ten ranks.
			leaderboard.range = new UnityEngine.SocialPlatforms.Range(rankFrom, rankLength);
			this.LoadScores(leaderboard, callback);
		}

		public void LoadScores(ILeaderboard leaderboard, Action<SocialControl.UserRanks> callback)
		{
			leaderboard.LoadScores(delegate (bool success)
			{
				if (!success)
				{
					callback(null);
					return;
				}
				SocialControl.UserRanks ranks = new SocialControl.UserRanks();
				ranks.ranks = this.ParseScores(leaderboard.scores);
				// The local user's own score is parsed alone; me is null when the platform returns
				// no local score.
				ranks.me = leaderboard.localUserScore != null ? this.ParseScores(new IScore[] { leaderboard.localUserScore })[0] : null;
				ranks.total = leaderboard.maxRange;
				callback(ranks);
			});
		}

		private List<SocialControl.UserRank> ParseScores(IScore[] scores)
		{
			List<SocialControl.UserRank> list = new List<SocialControl.UserRank>();
			foreach (IScore score in scores)
			{
				IUserProfile profile;
				if (score.userID == this.userId)
				{
					profile = Social.localUser;
				}
				else
				{
					// Uncached players keep a null profile, so their name and image are null and
					// isFriend is false.
					this.userProfiles.TryGetValue(score.userID, out profile);
				}
				SocialControl.UserRank rank = new SocialControl.UserRank();
				rank.uid = score.userID;
				rank.name = profile?.userName;
				rank.image = profile?.image;
				rank.isFriend = profile != null && profile.isFriend;
				rank.rank = score.rank;
				// The platform's long score value is narrowed to int.
				rank.score = (int)score.value;
				list.Add(rank);
			}
			return list;
		}

		public void LoadScores(string id, Action<IScore[]> callback)
		{
			Social.LoadScores(id, callback);
		}

		public void LoadScores(string id, Action<List<SocialControl.UserRank>> callback)
		{
			Social.LoadScores(id, (IScore[] scores) => callback(this.ParseScores(scores)));
		}

		public void ShowLeaderboard(Action<bool> callback = null)
		{
			if (this.canUse)
			{
				Social.ShowLeaderboardUI();
			}
			// The callback tells whether the UI was shown.
			callback?.Invoke(this.canUse);
		}

		/// <summary>
		/// Reports progress in percent; an achievement the platform already holds as completed is
		/// not reported again.
		/// </summary>
		public void SetAchievement(string id, float current, Action<bool> callback = null)
		{
			if (!this.canUse)
			{
				callback?.Invoke(false);
				return;
			}
			// Completed in the loaded table means it is reported as true without calling the
			// platform.
			if (this.syncedAchievements != null && this.syncedAchievements.TryGetValue(id, out SocialControl.AchievementInfo info) && info.completed)
			{
				callback?.Invoke(true);
				return;
			}
			Social.ReportProgress(id, current, delegate (bool success)
			{
				if (success && this.syncedAchievements != null)
				{
					// Example: current 100 stores completed true, so later reports are skipped;
					// current 60 stores completed false.
					this.syncedAchievements[id] = new SocialControl.AchievementInfo { progress = current, completed = current >= 100f };
				}
				callback?.Invoke(success);
			});
		}

		public void ShowAchievements(Action<bool> callback = null)
		{
			if (this.canUse)
			{
				Social.ShowAchievementsUI();
			}
			callback?.Invoke(this.canUse);
		}

		public class AchievementInfo
		{
			public float progress;

			public bool completed;
		}

		public class UserRank
		{
			public string uid;

			public string name;

			public Texture2D image;

			public int rank;

			public int score;

			public bool isFriend;
		}

		public class UserRanks
		{
			public List<SocialControl.UserRank> ranks;

			public SocialControl.UserRank me;

			/// <summary>
			/// Taken from the leaderboard's maxRange.
			/// </summary>
			public uint total;
		}
	}
}
