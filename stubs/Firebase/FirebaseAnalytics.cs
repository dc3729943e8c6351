// Stand-in for Firebase Analytics (an analytics service, not rebuilt): each event goes to the log with its parameters.
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            Debug.Log("[FirebaseAnalytics] collection " + (enabled ? "enabled" : "disabled"));
        }

        public static void SetUserId(string userId)
        {
            Debug.Log("[FirebaseAnalytics] user " + userId);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Debug.Log("[FirebaseAnalytics] " + name + " " + string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value)));
        }
    }

    public class Parameter
    {
        /// <summary>
        /// This stub takes only string values, while Firebase's Parameter also has constructors for
        /// long and double values.
        /// </summary>
        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        internal string Name { get; }

        internal string Value { get; }
    }
}
