/*
 * Drives scenes through the engine host: the example program must reach a playing stage without
 * errors and return to the title after a game over, a title button must load the scene it names,
 * and pause and resume must reach a SceneBase subclass, which RecordingScene logs by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Qualetro.Tests
{
    /// A scene class that records what reaches it.
    public class RecordingScene : SceneBase
    {
        public readonly List<string> calls = new List<string>();

        /// <summary>
        /// The pause test expects this to equal Time.time once the base pause handler has run.
        /// </summary>
        public float PausedAt => pausedAt;

        public override void GoBack() => calls.Add("back");

        protected override void OnAwake() => calls.Add("awake");

        protected override void ProcApplicationPause()
        {
            base.ProcApplicationPause();
            calls.Add("pause");
        }

        protected override void ProcApplicationResume() => calls.Add("resume");
    }

    public class SceneTests : EngineTest
    {
        /// <summary>
        /// Registers a scene whose root carries a RecordingScene and a child holding a
        /// UINavigationController; the controller object is created first, then parented to the
        /// root without keeping its world position.
        /// </summary>
        private static void RegisterScene(string name)
            => EngineHost.RegisterScene(name, () => new GameObject("navigationController", typeof(UINavigationController))
                .transform.SetParent(new GameObject(name, typeof(RecordingScene)).transform, false));

        [Fact]
        public void ProgramGoesFromTheTitleIntoAPlayingStageWithoutErrors()
        {
            List<string> errors = new List<string>();
            Application.logMessageReceived += (message, trace, type) =>
            {
                // Any log type other than Log or Warning, such as errors, asserts and exceptions,
                // counts as a failure.
                if (type != LogType.Log && type != LogType.Warning)
                {
                    errors.Add(message);
                }
            };

            Example.Program.Main();
            Assert.Empty(errors);
            Assert.Equal(SceneType.GAME, SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("UI Root").GetComponentInChildren<UICamera>());
            Assert.True(GameManager.Instance.units.Count > 8);
            Assert.NotNull(GameManager.Instance.game.currUnit);
        }

        [Fact]
        public void ExitFromGameOverReachesTheTitle()
        {
            G.isPaused = false;
            Example.Program.Main();
            // Spawning a ball at x = 6 in the drop state must bring up the game-over panel within
            // three frames, which the next line relies on.
            GameManager.Instance.SpawnBall(0, new Vector3(6f, 0f, 0f), Ball.ANIM_STATE_DROP, 0);
            EngineHost.RunFrames(3);
            UICamera.Notify(Object.FindObjectOfType<PanelGameOver>().transform.Find("btnExit").gameObject, "OnClick", null);
            // Ten simulated seconds leave time for the transition back to the title.
            EngineHost.RunSeconds(10f);
            Assert.IsType<PanelTitle>(Object.FindObjectOfType<UINavigationController>().topPanel);
        }

        [Fact]
        public void ChangeScenePressLoadsTheSceneItNames()
        {
            RegisterScene("Menu");
            RegisterScene(SceneType.GAME);
            EngineHost.LoadScene("Menu");
            EngineHost.RunFrame();
            PanelTitle title = Object.FindObjectOfType<UINavigationController>().OpenPanel<PanelTitle>();
            EngineHost.RunSeconds(0.5f);

            UICamera.Notify(title.transform.Find("Play/btnChange").gameObject, "OnClick", null);
            EngineHost.RunFrame();
            Assert.Equal(SceneType.GAME, SceneManager.GetActiveScene().name);
            Assert.True(title == null);
            // The only RecordingScene left belongs to the newly loaded GAME scene, so it has been
            // woken and nothing else.
            Assert.Equal(new[] { "awake" }, Object.FindObjectOfType<RecordingScene>().calls);
        }

        [Fact]
        public void PauseAndResumeReachTheSceneAtTheEndOfTheFrame()
        {
            RegisterScene("Menu");
            EngineHost.LoadScene("Menu");
            EngineHost.RunSeconds(1f);
            RecordingScene scene = Object.FindObjectOfType<RecordingScene>();

            EngineHost.SendPause(true);
            // SendPause does not reach the scene at once; the entry appears only after the next
            // frame, and PausedAt equals that frame's time.
            Assert.Equal(new[] { "awake" }, scene.calls);
            EngineHost.RunFrame();
            Assert.Equal(Time.time, scene.PausedAt);
            EngineHost.SendPause(false);
            EngineHost.RunFrame();
            Assert.Equal(new[] { "awake", "pause", "resume" }, scene.calls);
        }
    }
}
