/*
 * Queues notifications in memory and hands the still-pending ones to a platform service whenever
 * the app is paused, cancelling them all when it resumes. Init creates that service and the pause
 * handler calls it, so Init must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Qualetro
{
	public class LocalNotificationControl : SingletonMB<LocalNotificationControl>
	{
		public struct NotificationData
		{
			public string title;

			public string message;

			public string icon;

			public DateTime fireDate;

			/// <summary>
			/// Whole seconds from now to fireDate, truncated; zero or negative once the date has
			/// passed.
			/// </summary>
			public int fireSeceonds => (int)(fireDate - DateTime.Now).TotalSeconds;
		}

		private LocalNotificationServiceImpl impl;

		private List<NotificationData> dataList;

		public bool isInited => impl.isInited;

		public void Init()
		{
			impl = new LocalNotificationServiceAos();
			impl.Init();
		}

		private void OnApplicationPause(bool isPause)
		{
			if (isPause)
			{
				if (dataList != null)
				{
					impl.ScheduleNotification(dataList.Where((NotificationData d) => d.fireSeceonds > 0).ToList());
				}
			}
			else
			{
				impl.CancelAllNotification();
			}
		}

		public void AddNotificationData(NotificationData data)
		{
			if (dataList == null)
			{
				dataList = new List<NotificationData>();
			}
			dataList.Add(data);
			dataList.Sort((NotificationData a, NotificationData b) => a.fireSeceonds - b.fireSeceonds);
		}
	}
}
