/*
 * Gates device vibration on the stored vibration setting, which is read from DataContext on each
 * access.
 */
using UnityEngine;

namespace Qualetro
{
	public sealed class VibrationControl
	{
		/// <summary>
		/// Follows the vibration setting.
		/// </summary>
		public static bool enabled
		{
			// Casts the setting provider to IDataProvider<bool>, so a provider of any other type
			// throws InvalidCastException.
			get { return ((IDataProvider<bool>)DataContext.Instance.GetData(BindingDataType.SETTING_USE_VIBRATE)).Value; }
		}

		public static void Cancel()
		{
		}

		public static void Vibrate(VibrationStyle style = VibrationStyle.DEFAULT)
		{
			if (!enabled)
			{
				return;
			}
			Handheld.Vibrate();
		}
	}
}
