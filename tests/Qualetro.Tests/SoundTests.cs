/*
 * Checks that sound, music and vibration components act on the SETTING_USE_SFX, SETTING_USE_BGM
 * and SETTING_USE_VIBRATE flags in DataContext, and that a chosen language is saved and read back.
 * Add builds each component from a JSON string of its serialized fields, and Set flips a flag.
 * Playing looks for a live AudioSource under AudioToolkitManager whose object is named after the
 * item id.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class SoundTests : EngineTest
    {
        /// <summary>
        /// The object is created inactive so that Awake and OnEnable of T are held back until
        /// JsonUtility has filled its fields. The with types are added at creation, such as a
        /// UILabel for UILocalize2 to write into.
        /// </summary>
        private static T Add<T>(string json, params System.Type[] with) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name, with);
            go.SetActive(false);
            T component = go.AddComponent<T>();
            JsonUtility.FromJsonOverwrite(json, component);
            go.SetActive(true);
            return component;
        }

        private static void Set(string key, bool value) => DataContext.Instance.SetData(key, value);

        /// <summary>
        /// Returns null when no source of that name is playing, which is how the tests assert
        /// silence.
        /// </summary>
        private static AudioSource Playing(string itemId) => AudioToolkitManager.Instance.GetComponentsInChildren<AudioSource>()
            .FirstOrDefault(source => source.isPlaying && source.name == itemId);

        [Fact]
        public void ClickedButtonPlaysItsSoundOnlyWithSfxOn()
        {
            AudioToolkitPlayUI button = Add<AudioToolkitPlayUI>("{\"target\":{\"itemId\":\"ui_button\"},\"trigger\":1}");

            // With SFX off the click must play nothing; the same click with SFX on must start
            // ui_button.
            Set(BindingDataType.SETTING_USE_SFX, false);
            UICamera.Notify(button.gameObject, "OnClick", null);
            Assert.Null(Playing("ui_button"));

            Set(BindingDataType.SETTING_USE_SFX, true);
            UICamera.Notify(button.gameObject, "OnClick", null);
            Assert.NotNull(Playing("ui_button"));
        }
    
        [Fact]
        public void MusicFollowsTheBgmSettingAndTakesTheChangedVolume()
        {
            Set(BindingDataType.SETTING_USE_BGM, true);
            Add<AudioToolkitPlayBGM>("{\"autoPlay\":true,\"items\":[{\"key\":\"title\",\"value\":{\"itemId\":\"bgm_title\"}}]}");
            EngineHost.RunFrame();
            // autoPlay starts bgm_title within one frame, and the music loops.
            Assert.True(Playing("bgm_title").loop);

            Set(BindingDataType.SETTING_USE_BGM, false);
            // Turning BGM off stops the music at once, without waiting for a frame.
            Assert.Null(Playing("bgm_title"));
            // On again in the same frame: the music survives the stopped music's clean-up at the frame's end.
            Set(BindingDataType.SETTING_USE_BGM, true);
            EngineHost.RunFrame();
            Assert.NotNull(Playing("bgm_title"));

            AudioToolkitVolumeChanger changer = Add<AudioToolkitVolumeChanger>("{\"target\":{\"itemId\":\"bgm_title\"},\"volume\":0.25}");
            // The volume changer applies 0.25 as soon as it is enabled, and disabling it puts the
            // full volume of 1 back.
            Assert.Equal(0.25f, Playing("bgm_title").volume);
            changer.enabled = false;
            Assert.Equal(1f, Playing("bgm_title").volume);
        }
    
        [Fact]
        public void TheTitleAndTheStagePlayTheirMusicWhichStopsWhenBgmIsOff()
        {
            Set(BindingDataType.SETTING_USE_BGM, true);
            Example.Program.RegisterScenes();
            EngineHost.LoadScene(SceneType.SPLASH);
            EngineHost.RunSeconds(10f);
            Assert.NotNull(Playing("bgm_title"));

            // The title panel's Play/btnChange button leads to the stage, where within a second
            // bgm_title is replaced by bgm_game.
            UICamera.Notify(Object.FindObjectOfType<PanelTitle>().transform.Find("Play/btnChange").gameObject, "OnClick", null);
            EngineHost.RunSeconds(1f);
            Assert.Null(Playing("bgm_title"));
            Assert.NotNull(Playing("bgm_game"));

            // Turning BGM off also stops the stage music at once.
            Set(BindingDataType.SETTING_USE_BGM, false);
            Assert.Null(Playing("bgm_game"));
        }

        [Fact]
        public void ClickVibratesOnceOnlyWithVibrationOn()
        {
            VibrationPlayUI button = Add<VibrationPlayUI>("{\"trigger\":1}");
            // Handheld.vibrations is a running count, so each check compares against the value
            // before the clicks.
            int before = Handheld.vibrations;

            Set(BindingDataType.SETTING_USE_VIBRATE, false);
            UICamera.Notify(button.gameObject, "OnClick", null);
            Assert.Equal(before, Handheld.vibrations);

            Set(BindingDataType.SETTING_USE_VIBRATE, true);
            UICamera.Notify(button.gameObject, "OnClick", null);
            EngineHost.RunSeconds(1f);
            // The vibration is counted once the second of frames has run.
            Assert.Equal(before + 1, Handheld.vibrations);
        }

        [Fact]
        public void RepeatVibratesTheGivenExtraTimesAtItsPace()
        {
            Set(BindingDataType.SETTING_USE_VIBRATE, true);
            // Worked pace: after press and release one vibration fires at once, and repeatAmount 2
            // adds two more 0.5 s apart. At 0.6 s the count is up by 2, and by the end it is up by
            // 3, never more.
            VibrationPlayUI button = Add<VibrationPlayUI>("{\"trigger\":4,\"repeat\":true,\"repeatDuration\":0.5,\"repeatAmount\":2}");
            int before = Handheld.vibrations;

            UICamera.Notify(button.gameObject, "OnPress", true);
            UICamera.Notify(button.gameObject, "OnPress", false);
            EngineHost.RunSeconds(0.6f);
            Assert.Equal(before + 2, Handheld.vibrations);
            EngineHost.RunSeconds(2f);
            Assert.Equal(before + 3, Handheld.vibrations);
        }
    
        [Fact]
        public void ChosenLanguageIsSavedShownAndReadBackAfterRestart()
        {
            const string Key = "{\"key\":\"LV.{0} UNLOCKED!\"}";
            LanguageSelector selector = null;
            // The scene factory creates the selector and stores it in selector for the lines
            // below; its JSON picks French.
            EngineHost.RegisterScene("Options", () => JsonUtility.FromJsonOverwrite("{\"language\":\"fr\"}", selector = new GameObject("Selector").AddComponent<LanguageSelector>()));
            EngineHost.LoadScene("Options");
            GameObject button = selector.transform.Find("btn").gameObject;
            button.AddComponent<BoxCollider>();
            UILabel label = Add<UILocalize2>(Key, typeof(UILabel)).GetComponent<UILabel>();
            EngineHost.RunFrame();

            UICamera.Notify(button, "OnClick", null);
            Assert.Equal(DefineLanguages.FR, PlayerPrefs.GetString(LanguageSettings.PF_KEY_LANGUAGE));
            Assert.Equal(DefineLanguages.FR, Localization.language);
            // The localized label updates in place to the French text for its key.
            Assert.Equal("LV.{0} DÉVERROUILLÉ!", label.text);

            // Restart: NGUI starts in English, then the settings load again from the saved prefs.
            EngineHost.Reset();
            Localization.language = DefineLanguages.EN;
            // Creating LanguageSettings again reads the language saved in PlayerPrefs, so a label
            // made afterwards shows French although Localization started in English.
            ScriptableObject.CreateInstance<LanguageSettings>();
            label = Add<UILocalize2>(Key, typeof(UILabel)).GetComponent<UILabel>();
            Assert.Equal("LV.{0} DÉVERROUILLÉ!", label.text);
            // Localization.language is static, so it is set back to English to keep later tests
            // from starting in French.
            Localization.language = DefineLanguages.EN;
        }
    }
}
