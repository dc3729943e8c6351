namespace Qualetro
{
	using System;
	using System.Collections.Generic;
	using Qualetro;
	using UnityEngine;
	using UnityEngine.SocialPlatforms;

	public sealed class SocialControl : SingletonMB<SocialControl>
	{
		public const string SOCIAL_ACCESSED = "_SOCIAL_ACCESSED";

		public const string SOCIAL_LOGGED_IN = "_SOCIAL_LOGGED_IN";

		public const string SOCIAL_FIRST_LOGIN = "_SOCIAL_FIRST_LOGIN";

		private string sceneName;

		private Action onStartLogin;

		private Action<bool> onFinishLogin;

		private bool isInitialized;

		private bool isLoggedIn;

		private Task checkTimeout;

		private Dictionary<string, IUserProfile> userProfiles = new Dictionary<string, IUserProfile>();

		private Dictionary<string, SocialControl.AchievementInfo> syncedAchievements;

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

		}

		public void RegistLoginHandle(Action onStartLogin, Action<bool> onFinishLogin)
		{

		}

		public void ClearLoginHandle()
		{
		}

		public void Check(Action<bool> callback, bool forceRetry = false)
		{
		}

		public void Login(Action<bool> callback, bool ignoreTimeout = false)
		{
		}

		private void _Login(Action<bool> callback)
		{
		}

		private void _OnAuthenticate(bool success)
		{
		}

		private void LoadAchievements()
		{
		}

		private void OnLoadAchievements(IAchievement[] achievements)
		{
		}

		public void Logout(Action<bool> callback = null)
		{
		}

		public void UpdateLoginState()
		{
		}

		public void LoadProfile(string uid, Action<IUserProfile> callback)
		{
		}

		public void SetScore(string id, int score, Action<bool> callback = null)
		{
		}

		public void LoadScores(string id, int rankFrom, int rankLength, Action<SocialControl.UserRanks> callback)
		{
		}

		public void LoadScores(ILeaderboard leaderboard, Action<SocialControl.UserRanks> callback)
		{
		}

		private List<SocialControl.UserRank> ParseScores(IScore[] scores)
		{
			return null;
		}

		public void LoadScores(string id, Action<IScore[]> callback)
		{
		}

		public void LoadScores(string id, Action<List<SocialControl.UserRank>> callback)
		{
		}

		public void ShowLeaderboard(Action<bool> callback = null)
		{
		}

		public void SetAchievement(string id, float current, Action<bool> callback = null)
		{
		}

		public void ShowAchievements(Action<bool> callback = null)
		{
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

			public uint total;
		}
	}
}
