// Stand-in for UnityEngine.Debug (engine not available outside Unity): the log goes to the console and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// The stand-in runs as a release player.
        public static bool isDebugBuild => false;

        public static void Log(object message) => Write(LogType.Log, message);

        /// <summary>
        /// The context object is ignored here, while Unity uses it to point at that object in the
        /// Editor.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);

        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));

        public static void LogWarning(object message) => Write(LogType.Warning, message);

        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);

        public static void LogError(object message) => Write(LogType.Error, message);

        public static void LogError(object message, Object context) => Write(LogType.Error, message);

        public static void LogException(Exception exception) => Write(LogType.Exception, exception);

        public static void Assert(bool condition) => Assert(condition, "Assertion failed");

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                Write(LogType.Assert, message);
            }
        }

        private static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.RaiseLog(text, message is Exception e ? e.StackTrace ?? "" : "", type);
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }
}
