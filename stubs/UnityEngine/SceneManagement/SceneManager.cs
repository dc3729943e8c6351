// Stand-in for UnityEngine.SceneManagement.SceneManager (engine not available outside Unity): a load clears the scene's objects
// (not those kept by DontDestroyOnLoad) at the next frame and runs the scene builder the host registered.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene(Engine.ActiveScene);

        public static void LoadScene(string sceneName) => Engine.RequestSceneLoad(sceneName);

        public static void LoadScene(int sceneBuildIndex) => LoadScene(EngineHost.SceneName(sceneBuildIndex));
    }

    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }
}
