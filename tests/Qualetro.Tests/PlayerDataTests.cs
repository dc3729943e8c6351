/*
 * Checks the player data store: change notifications, persistence through the prefs file,
 * first-run defaults, the no-ads toggle binding, and the tables loaded from settings and
 * constants. Values are written and read through DataContext by binding key, and PlayerData
 * properties are read alongside to show that both views agree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class PlayerDataTests : EngineTest
    {
        private static IDataContext Store => DataContext.Instance;

        /// <summary>
        /// Casts the provider to the typed interface, so asking with the wrong T throws an
        /// InvalidCastException.
        /// </summary>
        private static T Value<T>(string key) => ((IDataProvider<T>)Store.GetData(key)).Value;

        [Fact]
        public void CoinsAddedAndSpentThroughTheStoreReachTheListenerOncePerChange()
        {
            Store.SetData(BindingDataType.COIN, 100);
            List<object> heard = new List<object>();
            DataContext.ValueChangedDelegate listener = provider => heard.Add(provider.Value);
            // Subscribed after 100 is set, so that first value is not heard.
            Store.GetData(BindingDataType.COIN).onValueChanged += listener;

            Store.SetData(BindingDataType.COIN, Value<int>(BindingDataType.COIN) + 50);
            Store.SetData(BindingDataType.COIN, Value<int>(BindingDataType.COIN) - 30);
            // Worked example: 100 + 50 = 150 and 150 − 30 = 120 each notify, but setting 120 again
            // changes nothing and is not heard.
            Store.SetData(BindingDataType.COIN, 120);
            Store.GetData(BindingDataType.COIN).onValueChanged -= listener;

            Assert.Equal(new object[] { 150, 120 }, heard);
        }

        [Fact]
        public void ValuesWrittenInOneRunReadBackAfterPlayerPrefsReloadFromItsFile()
        {
            Store.SetData(BindingDataType.COIN, 250);
            Store.SetData(BindingDataType.ITEM_BOMB, 3);
            Store.SetData(BindingDataType.SCORE_BEST, 4096);
            Store.SetData(BindingDataType.SETTING_USE_BGM, false);
            PlayerData.Set("_ACHIEVE_STORE", new Dictionary<int, SafeInt> { { 7, 5 } });
            string mid = PlayerData.MID;

            string reloaded = Path.Combine(DataPath, "reloaded");
            Directory.CreateDirectory(reloaded);
            // Only the prefs file is copied into a fresh directory, and the environment variable
            // is pointed at that copy. The reads below are therefore expected to come back from
            // the file.
            File.Copy(Path.Combine(DataPath, "PlayerPrefs.json"), Path.Combine(reloaded, "PlayerPrefs.json"));
            Environment.SetEnvironmentVariable("QUALETRO_DATA", reloaded);

            Assert.Equal(250, Value<int>(BindingDataType.COIN));
            // BombCount is expected to read the same value that was stored under ITEM_BOMB.
            Assert.Equal(3, PlayerData.BombCount);
            Assert.Equal(4096, Value<int>(BindingDataType.SCORE_BEST));
            Assert.False(Value<bool>(BindingDataType.SETTING_USE_BGM));
            Assert.Equal(5, (int)PlayerData.Get<Dictionary<int, SafeInt>>("_ACHIEVE_STORE", null)[7]);
            // MID must read back unchanged as well.
            Assert.Equal(mid, PlayerData.MID);
        }

        [Fact]
        public void FirstRunReadsSettingsOnAndStockAndPricesFromGameSettings()
        {
            // Nothing is written first, so these are first-run defaults.
            Assert.True(Value<bool>(BindingDataType.SETTING_USE_SFX));
            Assert.True(Value<bool>(BindingDataType.SETTING_USE_VIBRATE));
            Assert.Equal(GameSettings.Instance.initialItemMagnet, PlayerData.MagnetCount);
            Assert.Equal(100, Value<int>(BindingDataType.PRICE_REVIVE));
        }

        [Fact]
        public void NoAdsButtonShowsItsObjectsWhileNoAdsIsTrueAndHidesTheReversed()
        {
            Store.SetData(BindingDataType.NO_ADS, false);
            GameObject shown = new GameObject("shown"), hidden = new GameObject("hidden");
            GameObject button = new GameObject("NoAds");
            // The object stays inactive while the component is added and its private lists are
            // filled by reflection. It is activated only once both lists are set.
            button.SetActive(false);
            ButtonNoAds noAds = button.AddComponent<ButtonNoAds>();
            typeof(BindGameObjectToggle).GetField("gameObjects", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(noAds, new[] { shown });
            // The fields are declared on BindGameObjectToggle, so the lookup uses that type rather
            // than ButtonNoAds.
            typeof(BindGameObjectToggle).GetField("reversedGameObjects", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(noAds, new[] { hidden });
            button.SetActive(true);
            EngineHost.RunFrame();
            Assert.False(shown.activeSelf);
            Assert.True(hidden.activeSelf);

            // The change reaches the objects at once, with no frame run in between.
            Store.SetData(BindingDataType.NO_ADS, true);
            Assert.True(shown.activeSelf);
            Assert.False(hidden.activeSelf);

            // Once destroyed the button no longer listens.
            UnityEngine.Object.Destroy(button);
            EngineHost.RunFrame();
            Store.SetData(BindingDataType.NO_ADS, false);
            Assert.True(shown.activeSelf);
        }

        [Fact]
        public void SettingsAndStylesLoadFromResourcesAndEachTableMatchesItsWeights()
        {
            Assert.Equal(1, GameSettings.Instance.continueMaxCount);
            Assert.Equal(Constants.UNIT_IDS_WITH_DEFAULT, UnitStyles.Instance.ids);
            Assert.Equal(Constants.UNIT_IDS, UnitStyles.Instance.GetBuyableIds());
            Assert.Equal("Game/Ball0", UnitStyles.Instance[1].GetUnitPrefab(UnitType.Ball, 3));
            Assert.True(UnitStyles.Instance[1].GetUnitScale(UnitType.Ball, Constants.UNIT_LEVEL_MAX) > 0f);

            // Each tuple pairs a reward table with its weights and with the sum the constants
            // declare for them.
            var tables = new (ChestProduct[] rewards, int[] weights, int sum)[]
            {
                (Constants.CHESTS, Constants.CHEST_WEIGHTS, Constants.CHEST_WEIGHT_SUM),
                (Constants.MORE_CHESTS, Constants.MORE_CHEST_WEIGHTS, Constants.MORE_CHEST_WEIGHT_SUM),
                (Constants.LEVELUP_REWARDS, Constants.LEVELUP_REWARD_WEIGHTS, Constants.LEVELUP_REWARD_WEIGHT_SUM),
                (Constants.MORE_LEVELUP_REWARDS, Constants.MORE_LEVELUP_REWARD_WEIGHTS, Constants.MORE_LEVELUP_REWARD_WEIGHT_SUM),
            };
            foreach (var table in tables)
            {
                // Weights are matched to rewards by index, so the two lengths must agree.
                Assert.Equal(table.rewards.Length, table.weights.Length);
                Assert.Equal(table.weights.Sum(), table.sum);
                Assert.All(table.weights, weight => Assert.True(weight > 0));
            }
            Assert.Equal("256", Constants.UNITS[8].label);
            // The reward keys must be exactly the days 1 through ATTEND_DAYS, with none missing or
            // extra.
            Assert.Equal(Enumerable.Range(1, Constants.ATTEND_DAYS), Constants.ATTEND_REWARDS.Keys.OrderBy(day => day));
        }
    }
}
