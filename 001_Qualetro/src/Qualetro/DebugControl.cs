/*
 * Writes log messages to the Unity console and, once a DebugControl has woken, also posts them to
 * the configured url as the form fields gameId, type and data. The static methods reach the
 * component through the instance set in Awake, so before that they only log locally. Every post,
 * including Report with its optional screenshot, goes through _Report, which sends it without
 * blocking the caller.
 */
using System;
using UnityEngine;
using UniRx.Async;
using System.Runtime.CompilerServices;
using UnityEngine.Networking;

namespace Qualetro
{
    public class DebugControl : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; if several components wake, the last one receives every static log call.
        /// </summary>
        private static DebugControl _instance;
        [Space]
        [SerializeField]
        private string gameId;
        [Space]
        [SerializeField]
        private string url;
        [Space]
        [SerializeField]
        private ScreenShotMaker captureTool;

        public static DebugControl instance
        {
            get
            {
                return _instance;
            }
        }

        public static void Log(string data)
        {
            Debug.Log(data);
            if (instance != null)
            {
                instance.Log("log", data);
            }
        }

        public static void LogWarning(string data)
        {
            Debug.LogWarning(data);
            if (instance != null)
            {
                instance.Log("warning", data);
            }
        }

        public static void LogError(string data)
        {
            Debug.LogError(data);
            if (instance != null)
            {
                instance.Log("error", data);
            }
        }

        private void Awake()
        {
            _instance = this;
        }

        public void SetCaptureTool(ScreenShotMaker captureTool)
        {
            this.captureTool = captureTool;
        }

        public void Log(string type, string data)
        {
            var form = new WWWForm();
            form.AddField("gameId", gameId);
            form.AddField("type", type);
            form.AddField("data", data);
            _Report(form, null);
        }

        public void Report(string data, bool withScreen = true, Action<bool> callback = null)
        {
            var form = new WWWForm();
            form.AddField("gameId", gameId);
            form.AddField("type", "report");
            form.AddField("data", data);
            // Without a capture tool the report is still sent, only without the "screen" field.
            if (withScreen && captureTool != null)
            {
                form.AddField("screen", Convert.ToBase64String(captureTool.Capture().EncodeToPNG()));
            }
            _Report(form, callback);
        }

        /// <summary>
        /// Because it is async void it cannot be awaited, so the caller learns the outcome only
        /// through callback. The callback gets true only when the result is Success.
        /// </summary>
        private async void _Report(WWWForm form, Action<bool> callback)
        {
            using (var req = UnityWebRequest.Post(url, form))
            {
                await req.SendWebRequest();
                callback?.Invoke(req.result == UnityWebRequest.Result.Success);
            }
        }
    }
}
