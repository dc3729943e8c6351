using System.Linq;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class SoundTests : EngineTest
    {
        private static T Add<T>(string json) where T : Component
        {
            T component = new GameObject(typeof(T).Name, typeof(BoxCollider), typeof(T)).GetComponent<T>();
            JsonUtility.FromJsonOverwrite(json, component);
            return component;
        }

        private static void Set(string key, bool value) => DataContext.Instance.SetData(key, value);

        private static AudioSource Playing(string itemId) => AudioToolkitManager.Instance.GetComponentsInChildren<AudioSource>()
            .FirstOrDefault(source => source.isPlaying && source.name == itemId);

        [Fact]
        public void ClickedButtonPlaysItsSoundOnlyWithSfxOn()
        {
            AudioToolkitPlayUI button = Add<AudioToolkitPlayUI>("{\"target\":{\"itemId\":\"ui_button\"},\"trigger\":1}");

            Set(BindingDataType.SETTING_USE_SFX, false);
            UICamera.Notify(button.gameObject, "OnClick", null);
            Assert.Null(Playing("ui_button"));

            Set(BindingDataType.SETTING_USE_SFX, true);
            UICamera.Notify(button.gameObject, "OnClick", null);
            Assert.NotNull(Playing("ui_button"));
        }
    }
}
