using UnityEngine;

namespace Qualetro
{
	public sealed class VibrationControl
	{
		/// <summary>
		/// Public static flag, shared by every caller and writable from anywhere.
		/// </summary>
		public static bool enabled;

		public static void Cancel()
		{
		}

		/// <summary>
		/// Called with no argument, the style is VibrationStyle.DEFAULT.
		/// </summary>
		public static void Vibrate(VibrationStyle style = VibrationStyle.DEFAULT)
		{
		}
	}
}
