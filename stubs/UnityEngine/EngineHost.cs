// Stand-in only (the game never calls it): the host's part of the engine. The start and the tests register scene builders
// (the root objects a scene file would hold), load a scene, run frames and send pause and quit, as the Unity player would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        private static readonly List<string> buildOrder = new List<string>();

        /// Registers the builder of a scene; scenes get build indices in the order they are registered.
        public static void RegisterScene(string name, Action build)
        {
            Scenes[name] = build;
            if (!buildOrder.Contains(name))
            {
                buildOrder.Add(name);
            }
        }

        internal static string SceneName(int index) => index >= 0 && index < buildOrder.Count ? buildOrder[index] : "#" + index;

        /// Loads a scene at once: the objects of the scene before it are destroyed, the builder runs, then Awake and OnEnable.
        public static void LoadScene(string name) => Engine.LoadSceneNow(name);

        public static void RunFrame() => Engine.RunFrame();

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Engine.RunFrame();
            }
        }

        /// Runs frames until <paramref name="seconds"/> of game time have passed.
        public static void RunSeconds(float seconds) => RunFrames(Mathf.CeilToInt(seconds / Time.FrameStep));

        public static void SendPause(bool paused) => Engine.SendToAll("OnApplicationPause", paused);

        public static void SendQuit() => Engine.SendToAll("OnApplicationQuit", null);

        /// Presses a key: Input.GetKeyDown answers true for it during the next frame.
        public static void PressKey(KeyCode key) => Input.Press(key);

        /// Destroys every object, kept ones too, and forgets pending coroutines, invokes and scene loads.
        public static void Reset() => Engine.Reset();

        /// The root objects of the running scene and of DontDestroyOnLoad, for looking at what the game has built.
        public static GameObject[] Roots => Engine.AllSceneObjects().Where(go => go.transform.parent == null).ToArray();
    }
}
