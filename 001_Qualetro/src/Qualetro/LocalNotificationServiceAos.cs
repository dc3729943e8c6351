/*
 * Sets its ready flag without any native call, and schedules by giving each entry its list index
 * as id and its delay in milliseconds; cancelling clears everything through the same manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityNotification;

namespace Qualetro
{
	/// <summary>
	/// The Android notification service: it schedules each notification through UnityNotificationManager.
	/// </summary>
	public class LocalNotificationServiceAos : LocalNotificationServiceImpl
	{
		public enum NotificationExecuteMode
		{
			Inexact = 0,
			Exact = 1,
			ExactAndAllowWhileIdle = 2
		}

		private const string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";

		/// <summary>
		/// Packs red, green and blue into 0xRRGGBB and drops alpha: (255, 128, 0) gives 16711680 +
		/// 32768 + 0 = 16744448.
		/// </summary>
		private static int ToInt(Color32 color)
		{
			int result = 0;
			result |= color.r << 16;
			result |= color.g << 8;
			return result | color.b;
		}

		public override bool isInited
		{
			get;
			protected set;
		}

		public override void Init()
		{
			isInited = true;
		}

		public override void ScheduleNotification(List<LocalNotificationControl.NotificationData> dataList)
		{
			for (int i = 0; i < dataList.Count; i++)
			{
				LocalNotificationControl.NotificationData data = dataList[i];
				UnityNotificationManager.SetNotification(i, data.fireSeceonds * 1000L, data.title, data.message, data.icon);
			}
		}

		public override void CancelAllNotification()
		{
			UnityNotificationManager.CancelAll();
		}
	}
}
