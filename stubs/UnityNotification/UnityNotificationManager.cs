// Stand-in for the Android local-notification plugin (Java class net.agasper.unitynotification.UnityNotificationManager),
// the device's notification scheduler, which is not rebuilt: it keeps the scheduled notifications in a list, with their
// fire times, and logs each; cancelling empties the list. Nothing is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityNotification
{
    public static class UnityNotificationManager
    {
        public sealed class Notification
        {
            public int id;

            public DateTime fireTime;

            public string title;

            public string message;

            public string icon;
        }

        public static readonly List<Notification> scheduled = new List<Notification>();

        public static void SetNotification(int id, long delayMs, string title, string message, string icon)
        {
            scheduled.RemoveAll(n => n.id == id);
            scheduled.Add(new Notification { id = id, fireTime = DateTime.Now.AddMilliseconds(delayMs), title = title, message = message, icon = icon });
            Debug.Log("Notification " + id + " in " + delayMs + " ms: " + title);
        }

        public static void CancelAll()
        {
            scheduled.Clear();
            Debug.Log("Notifications cancelled");
        }
    }
}
