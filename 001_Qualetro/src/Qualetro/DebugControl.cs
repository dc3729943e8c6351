using System;
using UnityEngine;
using UniRx.Async;
using System.Runtime.CompilerServices;
using UnityEngine.Networking;

namespace Qualetro
{
    public class DebugControl : MonoBehaviour
    {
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
                return default(DebugControl);
            }
        }

        public static void Log(string data)
        {

        }

        public static void LogWarning(string data)
        {
        }

        public static void LogError(string data)
        {
        }

        private void Awake()
        {
        }

        public void SetCaptureTool(ScreenShotMaker captureTool)
        {
        }

        public void Log(string type, string data)
        {
        }

        public void Report(string data, bool withScreen = true, Action<bool> callback = null)
        {
        }

        private async void _Report(WWWForm form, Action<bool> callback)
        {
        }
    }
}
