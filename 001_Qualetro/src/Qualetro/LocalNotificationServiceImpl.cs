/*
 * Base notification service whose members do nothing: isInited reads false and its setter discards
 * the value, so subclasses override both.
 */
using System.Collections.Generic;

namespace Qualetro
{
	public class LocalNotificationServiceImpl
	{
		public virtual bool isInited
		{
			get
			{
				return false;
			}
			protected set
			{
			}
		}

		public virtual void Init()
		{
		}

		public virtual void ScheduleNotification(List<LocalNotificationControl.NotificationData> dataList)
		{
		}

		public virtual void CancelAllNotification()
		{
		}
	}
}
