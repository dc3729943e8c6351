/*
 * Serializable struct holding a request URL and integer timings; ToString puts URL, client time,
 * server time and latency on one line.
 */
using System;

namespace Qualetro
{
	/// <summary>
	/// Latency情報を格納する
	/// </summary>
	[Serializable]
	public struct LatencyInfo
	{
		public string url;

		public int requestTime;
		public int requestTimeServer;
		public int responseTime;

		public int latency;

		public override string ToString()
		{
			return "URL:" + url + " CLIENT TIME:" + requestTime.ToString() + " SERVER TIME:" + requestTimeServer.ToStr() + " LATENCY:" + latency.ToStr();
		}
	}
}
