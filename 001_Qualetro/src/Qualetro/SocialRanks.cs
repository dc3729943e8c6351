/*
 * Runs leaderboard score requests one after another: Fetch queues each request and starts the
 * chain when idle, and StartFetch loads the queue head, passes the ranks to its callback, then
 * loads the next, clearing isRunning once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Qualetro
{
	public sealed class SocialRanks
	{
		private struct LeaderboardInfo
		{
			public string id;

			public int from;

			public int count;

			public Action<SocialControl.UserRanks> onFetched;
		}

		private static Dictionary<string, SocialControl.UserRanks> data;

		private static List<LeaderboardInfo> queue;

		/// <summary>
		/// Stays true while a load is pending, so Fetch calls made in the meantime only add to the
		/// queue.
		/// </summary>
		private static bool isRunning;

		public static void Fetch(string id, [Optional][DefaultParameterValue(1)] int from, [Optional][DefaultParameterValue(10)] int count, [Optional] Action<SocialControl.UserRanks> onFetched)
		{
			if (queue == null)
			{
				queue = new List<LeaderboardInfo>();
			}
			queue.Add(new LeaderboardInfo { id = id, from = from, count = count, onFetched = onFetched });
			if (!isRunning)
			{
				StartFetch();
			}
		}

		/// <summary>
		/// Loads the queued requests one at a time.
		/// </summary>
		private static void StartFetch()
		{
			if (queue.Count == 0)
			{
				isRunning = false;
				return;
			}
			isRunning = true;
			LeaderboardInfo info = queue[0];
			queue.RemoveAt(0);
			// The next request starts only from this callback, so a load that never calls back
			// leaves the rest queued.
			SocialControl.Instance.LoadScores(info.id, info.from, info.count, delegate (SocialControl.UserRanks ranks)
			{
				info.onFetched?.Invoke(ranks);
				StartFetch();
			});
		}
	}
}
