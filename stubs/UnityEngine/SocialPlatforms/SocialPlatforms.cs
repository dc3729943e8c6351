// Stand-in for the UnityEngine.SocialPlatforms interfaces (engine not available outside Unity): the members the project's
// SocialControl reads; UnityEngine.Social implements them for the local player.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string id { get; }

        string userName { get; }

        bool isFriend { get; }

        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    /// <summary>
    /// Unity's IScore also has date, formattedValue and ReportScore, and a settable leaderboardID
    /// and value; here there are only these four read-only members.
    /// </summary>
    public interface IScore
    {
        string leaderboardID { get; }

        string userID { get; }

        long value { get; }

        int rank { get; }
    }

    public interface IAchievement
    {
        string id { get; }

        double percentCompleted { get; }

        bool completed { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }

        Range range { get; set; }

        IScore[] scores { get; }

        IScore localUserScore { get; }

        uint maxRange { get; }

        void LoadScores(Action<bool> callback);
    }

    public struct Range
    {
        public int from;

        public int count;

        public Range(int fromValue, int valueCount)
        {
            from = fromValue;
            count = valueCount;
        }
    }
}
