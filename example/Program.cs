using System;
using System.Linq;
using System.Reflection;
using Qualetro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// The host's part of the start, as the Unity player does it: the scenes as their scene files hold them, then the first
    /// scene and its frames. The game's log goes to the console.
    public static class Program
    {
        public static void Main()
        {
            RegisterScenes();
            EngineHost.LoadScene(SceneType.SPLASH);
            EngineHost.RunSeconds(10f);
            Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + ": " + string.Join(", ", EngineHost.Roots.Select(Describe)));
            UICamera.Notify(UnityEngine.Object.FindObjectOfType<PanelTitle>().transform.Find("Play/btnChange").gameObject, "OnClick", null);
            EngineHost.RunSeconds(10f);
            Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + ": " + string.Join(", ", EngineHost.Roots.Select(Describe)));
        }

        private static string Describe(GameObject go)
            => go.transform.childCount == 0 ? go.name
                : go.name + " [" + string.Join(", ", go.transform.Cast<Transform>().Select(child => Describe(child.gameObject))) + "]";

        public static void RegisterScenes()
        {
            EngineHost.RegisterScene(SceneType.SPLASH, () => BuildScene<SceneSplash>());
            EngineHost.RegisterScene(SceneType.GAME, () => BuildGameScene());
        }

        /// The Game scene also holds the table (the GameEnvironment, from its description, with the scene's own values in
        /// <paramref name="values"/> where given) and the GameManager that drives it.
        public static void BuildGameScene(string values = null)
        {
            GameObject table = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Game/GameEnvironment"));
            table.name = "GameEnvironment";
            if (values != null)
            {
                JsonUtility.FromJsonOverwrite(values, table.GetComponent<GameEnvironment>());
            }
            SetField(new GameObject("GameManager").AddComponent<GameManager>(), "env", table.GetComponent<GameEnvironment>());
            BuildScene<SceneGame>();
        }

        /// Each scene holds the UI root, which carries the panel navigation and the UI camera, and the scene object with its
        /// scene class and the back-button controller, both pointed at the navigation.
        private static void BuildScene<T>() where T : SceneBase
        {
            GameObject root = new GameObject("UI Root", typeof(UINavigationController));
            GameObject camera = new GameObject("Camera", typeof(Camera), typeof(UICamera));
            camera.transform.SetParent(root.transform, false);
            UINavigationController navigation = root.GetComponent<UINavigationController>();

            GameObject scene = new GameObject(typeof(T).Name);
            SetField(scene.AddComponent<T>(), "navigationController", navigation);
            SetField(scene.AddComponent<BackButtonController>(), "navigationController", navigation);
        }

        private static void SetField(Component component, string name, object value)
            => component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
    }
}
