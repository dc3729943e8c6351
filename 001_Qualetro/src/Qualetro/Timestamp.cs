using System;

namespace Qualetro {
	/// <summary>
	/// 시각 (UTC 기준 Unix 초)
	/// </summary>
	public struct Timestamp {
		public int seconds;

		public static Timestamp now {
			get { return new Timestamp { seconds = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() }; }
		}
	}
}
