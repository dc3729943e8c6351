// Stand-in for UnityEngine.Social (the platform's sign-in, leaderboards and achievements are a service that is not rebuilt):
// the local user signs in at once as a local player; reported scores and achievement progress are kept in memory and read
// back by the load calls; showing the platform screens only records (logs) that they were asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly LocalUser user = new LocalUser();

        private static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        private static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public static ILocalUser localUser => user;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            // Keeps the last score sent for the board, even a lower one, and stores it even before
            // sign-in, when the callback gets false; Scores hides it until Authenticate has run.
            scores[board] = score;
            callback?.Invoke(user.authenticated);
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback?.Invoke(Scores(leaderboardID));
        }

        public static ILeaderboard CreateLeaderboard() => new Leaderboard();

        public static void ReportProgress(string achievementID, double percent, Action<bool> callback)
        {
            progress[achievementID] = percent;
            callback?.Invoke(user.authenticated);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback?.Invoke(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            // Can only ever return the local user's own profile, for each time its id is asked
            // for; Unity loads any player's profile from the platform.
            callback?.Invoke(userIDs.Where(id => id == user.id).Select(id => (IUserProfile)user).ToArray());
        }

        /// <summary>
        /// Only writes a log line; Unity shows the active platform's leaderboard screen.
        /// </summary>
        public static void ShowLeaderboardUI() => Debug.Log("Social: leaderboard screen");

        public static void ShowAchievementsUI() => Debug.Log("Social: achievements screen");

        internal static IScore[] Scores(string board)
        {
            return scores.TryGetValue(board, out long value) && user.authenticated
                ? new IScore[] { new Score { leaderboardID = board, userID = user.id, value = value, rank = 1 } }
                : new IScore[0];
        }

        private sealed class LocalUser : ILocalUser
        {
            public string id => "local";

            public string userName => "Local Player";

            public bool isFriend => false;

            public Texture2D image => null;

            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback?.Invoke(true);
            }
        }

        private sealed class Score : IScore
        {
            public string leaderboardID { get; set; }

            public string userID { get; set; }

            public long value { get; set; }

            public int rank { get; set; }
        }

        private sealed class Achievement : IAchievement
        {
            public string id { get; set; }

            public double percentCompleted { get; set; }

            public bool completed => percentCompleted >= 100.0;
        }

        private sealed class Leaderboard : ILeaderboard
        {
            public string id { get; set; }

            public SocialPlatforms.Range range { get; set; } = new SocialPlatforms.Range(1, 10);

            public IScore[] scores { get; private set; } = new IScore[0];

            public IScore localUserScore { get; private set; }

            public uint maxRange { get; private set; }

            public void LoadScores(Action<bool> callback)
            {
                IScore[] all = Scores(id);
                localUserScore = all.FirstOrDefault();
                maxRange = (uint)all.Length;
                scores = all.Where(s => s.rank >= range.from && s.rank < range.from + range.count).ToArray();
                callback?.Invoke(user.authenticated);
            }
        }
    }
}
