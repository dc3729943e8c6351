/*
 * Checks that LocalNotificationControl.Instance returns one object that survives scene loads,
 * creating it when the scene has none and returning the one placed in the scene otherwise.
 */
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class SingletonTests : EngineTest
    {
        [Fact]
        public void MonoBehaviourSingletonIsOneObjectAcrossSceneLoads()
        {
            EngineHost.RegisterScene("Empty", () => new GameObject("Root"));
            EngineHost.LoadScene("Empty");
            LocalNotificationControl first = LocalNotificationControl.Instance;

            Assert.Same(first, LocalNotificationControl.Instance);
            Assert.True(LocalNotificationControl.IsExistInstance());

            EngineHost.LoadScene("Empty");
            EngineHost.RunFrame();

            // Unity's bool conversion is false for a destroyed object, so this shows the instance
            // outlived the reload.
            Assert.True(first);
            Assert.Same(first, LocalNotificationControl.Instance);
        }

        [Fact]
        public void MonoBehaviourSingletonFindsTheOneInTheScene()
        {
            EngineHost.RegisterScene("WithControl", () => new GameObject("Notifications", typeof(LocalNotificationControl)));
            EngineHost.LoadScene("WithControl");

            LocalNotificationControl placed = Object.FindObjectOfType<LocalNotificationControl>();

            Assert.Same(placed, LocalNotificationControl.Instance);
        }
    }
}
