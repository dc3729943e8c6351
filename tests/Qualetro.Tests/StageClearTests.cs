/*
 * Plays the stage-clear flow in the Game scene, where two level-2 balls merge into a level-3 ball
 * that meets the default goal of 3. The tests follow the pre-clear panel, the clear panel with its
 * coin reward, the next stage's start panel, level-up panels, ads, analytics lines and review
 * prompts. LoadStage builds the scene from JSON, Spawn drops balls at chosen spots, and Click taps
 * a named child of the first panel of a type. Calling LoadStage a second time in a test reloads
 * the scene, which is how the tests check what was saved for the next stage.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class StageClearTests : EngineTest
    {
        /// The Game scene with an empty table and the goal (3 unless given): SceneGame opens the HUD and bootstraps the stage.
        private static GameManager LoadStage(int goal = 3)
        {
            // G.isPaused is static and a clear leaves it true, so it is reset before each load.
            G.isPaused = false;
            AchieveHelper.Init();
            LanguageSettings.Instance.SetLanguage(DefineLanguages.EN);
            // The goal is spliced into the JSON as _initialGoalA, and _initialBalls 0 starts the
            // table empty so only the tests' own balls are on it.
            EngineHost.RegisterScene(SceneType.GAME, () => Example.Program.BuildGameScene("{\"_initialBalls\": 0, \"_spawnFirstDelay\": 100, \"_initialGoalA\": " + goal + "}"));
            EngineHost.LoadScene(SceneType.GAME);
            EngineHost.RunFrame();
            return GameManager.Instance;
        }

        private static Ball Spawn(int level, float x, float z)
            => GameManager.Instance.SpawnBall(level, new Vector3(x, 0f, z), Ball.ANIM_STATE_DROP, 0);

        /// <summary>
        /// Finds the first live component of type T and taps its child at the given path; it throws
        /// if either is missing.
        /// </summary>
        private static void Click<T>(string button) where T : Component
            => UICamera.Notify(Object.FindObjectOfType<T>().transform.Find(button).gameObject, "OnClick", null);

        [Fact]
        public void ReachingTheGoalPaysItsRewardAndClosingTheStartPanelPlaysOnWithTheNextGoalAndTheSameBalls()
        {
            GameManager game = LoadStage();
            DataContext.Instance.SetData(BindingDataType.COIN, 5);
            // Two level-2 balls 0.9 apart merge into a level-3 ball, while the level-0 ball at z =
            // 3 stays apart and must still be there after the clear.
            Spawn(2, -0.45f, 0f);
            Spawn(2, 0.45f, 0f);
            Ball other = Spawn(0, 0f, 3f);

            EngineHost.RunSeconds(0.6f);
            Assert.NotNull(Object.FindObjectOfType<PanelStageClearBefore>());
            // Single also checks that the merge made exactly one level-3 ball, which is kept to
            // check it is still on the table in the next stage.
            Ball reached = game.units.Single(u => u.level == 3);

            EngineHost.RunSeconds(4f);
            Assert.Null(Object.FindObjectOfType<PanelStageClearBefore>());
            PanelStageClear clear = Object.FindObjectOfType<PanelStageClear>();
            // Coins: the 5 set above plus the 30 free reward for goal 3 gives 35, the same 30
            // shown on the panel.
            Assert.Equal(5 + 30, (int)DataContext.Instance.GetData(BindingDataType.COIN).Value);
            Assert.Equal("30", clear.transform.Find("lblFreeRewardAmount").GetComponent<UILabel>().text);
            Assert.True(clear.transform.Find("lblFreeRewardAmount").gameObject.activeSelf);
            // The ball shown on the clear panel is for display only: its collider is off.
            Assert.False(clear.transform.Find("widPivot").GetComponentInChildren<SphereCollider>().enabled);
            Assert.True(G.isPaused);

            EngineHost.RunSeconds(0.2f);
            Click<PanelStageClear>("btnClose");
            EngineHost.RunSeconds(1f);
            Assert.Null(Object.FindObjectOfType<PanelStageClear>());
            // Closing the clear panel raises replayMax to 4 and opens the start panel, but the
            // goal stays 3 until that panel closes too.
            Assert.Equal(4, Object.FindObjectOfType<PanelGame>().replayMax);
            Assert.Equal(3, game.goal);

            Assert.False(Object.FindObjectOfType<PanelStageStart>().transform.Find("widBallRender").GetComponentInChildren<SphereCollider>().enabled);
            Click<PanelStageStart>("btnClose");
            EngineHost.RunSeconds(1f);
            Assert.Null(Object.FindObjectOfType<PanelStageStart>());
            Assert.Equal(4, game.goal);
            Assert.False(G.isPaused);
            // The balls from the finished stage stay in play, with the goal ball included and
            // active.
            Assert.Contains(reached, game.units);
            Assert.Contains(other, game.units);
            Assert.True(reached.gameObject.activeInHierarchy);
        }

        [Fact]
        public void ClosingTheClearPanelShowsAnInterstitialThatReportsItsLocation()
        {
            System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
            Application.logMessageReceived += (message, trace, type) => log.Add(message);
            AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
            AdControl.Instance.Init(Constants.AD_OPTIONS);
            LoadStage();
            // Opening the clear panel directly, for goal 3 with a level-1 ball, skips the merge
            // and the pre-clear panel.
            Object.FindObjectOfType<UINavigationController>().OpenPanel<PanelStageClear>().Init(3, Spawn(1, 0f, 0f));
            EngineHost.RunSeconds(0.5f);
            Click<PanelStageClear>("btnClose");
            EngineHost.RunSeconds(1f);
            Assert.Contains(log, line => line.StartsWith("[GoogleMobileAds] interstitial"));
            // Closing it logs an interstitial and an analytics VIDEO_SHOW at location result, then
            // the start panel opens.
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] VIDEO_SHOW location=result"));
            Assert.NotNull(Object.FindObjectOfType<PanelStageStart>());
        }

        [Fact]
        public void NoBallIsLostDuringTheClearAndOneOffTheTableIsTakenOffUnlessItIsTheGoalBall()
        {
            LoadStage();
            // Two level-2 balls moving at 4 units/s in +x merge near the table's edge, and the
            // level-0 ball spawned at x = 6 starts off the table.
            Spawn(2, 3.05f, 0f).body.velocity = new Vector3(4f, 0f, 0f);
            Spawn(2, 3.95f, 0f).body.velocity = new Vector3(4f, 0f, 0f);
            EngineHost.RunSeconds(0.6f);
            Ball off = Spawn(0, 6f, 0f);
            EngineHost.RunSeconds(4f);
            Assert.NotNull(Object.FindObjectOfType<PanelStageClear>().transform.Find("widPivot").GetComponentInChildren<Ball>());
            Assert.Null(Object.FindObjectOfType<PanelGameOver>());
            // The off-table ball is destroyed without ending the game, while the goal ball is
            // still shown by the clear panel.
            Assert.True(off == null);

            // the saved stage and the next stage go on without it
            GameManager game = LoadStage();
            Assert.Equal(4, game.goal);
            Assert.Contains(game.units, u => u.level == 3);
            EngineHost.RunSeconds(2f);
            Assert.Null(Object.FindObjectOfType<PanelGameOver>());
            Assert.False(G.isPaused);
        }

        [Fact]
        public void WhenTheGoalBallMergesOnDuringTheClearTheBallItMergedIntoIsShownByTheClearAndTheStart()
        {
            List<string> log = new List<string>();
            Application.logMessageReceived += (message, trace, type) => { if (type == LogType.Exception) log.Add(message); };
            GameManager game = LoadStage(5);
            // Four level-4 balls on a square 1.26 apart merge into two level-5 balls, which reach
            // goal 5 and then merge on into a level-6 ball.
            Spawn(4, -0.63f, -0.63f);
            Spawn(4, 0.63f, -0.63f);
            Spawn(4, -0.63f, 0.63f);
            Spawn(4, 0.63f, 0.63f);
            EngineHost.RunSeconds(5f);
            Assert.Contains(game.units, u => u.level == 6);
            float goalScale = Game.unitStyle.GetUnitScale(UnitType.Ball, 5);
            // The displayed ball must be at least the size of a level-5 ball, that is, the ball
            // the goal ball merged into, both here and on the start panel below.
            Assert.True(Object.FindObjectOfType<PanelStageClear>().transform.Find("widPivot").GetComponentInChildren<Ball>().transform.localScale.x >= goalScale);
            Click<PanelStageClear>("btnClose");
            EngineHost.RunSeconds(1f);
            Assert.True(Object.FindObjectOfType<PanelStageStart>().transform.Find("widBallRender").GetComponentInChildren<Ball>().transform.localScale.x >= goalScale);
            Click<PanelStageStart>("btnClose");
            EngineHost.RunSeconds(1f);
            Assert.Equal(6, game.goal);
            Assert.False(G.isPaused);
            // Only exceptions are collected, so an empty list means the merge during the clear
            // threw nothing.
            Assert.Empty(log);
        }

        [Fact]
        public void AResumeAfterAnAppPauseOnTheClearKeepsItPausedAndTheNextStartRestoresTheNextStage()
        {
            LoadStage();
            Spawn(2, -0.45f, 0f);
            Spawn(2, 0.45f, 0f);
            // 4.6 s lets the merge and the pre-clear panel reach the clear panel before the app
            // pauses.
            EngineHost.RunSeconds(4.6f);
            EngineHost.SendPause(true);
            EngineHost.RunFrames(2);
            Click<PanelPause>("btnResume");
            EngineHost.RunFrames(2);
            Assert.NotNull(Object.FindObjectOfType<PanelStageClear>());
            // Resuming from the pause panel does not unpause the game under the clear panel.
            Assert.True(G.isPaused);

            GameManager game = LoadStage();
            Assert.Equal(4, game.goal);
            Assert.Contains(game.units, u => u.level == 3);
        }

        /// <summary>
        /// Int casts the stored value to int. Stock sums coins and the four item counts, so a
        /// level-up reward of any of these types shows as one change in the total.
        /// </summary>
        private static int Int(string key) => (int)DataContext.Instance.GetData(key).Value;

        private static int Stock() => new[] { BindingDataType.COIN, BindingDataType.ITEM_BOMB, BindingDataType.ITEM_LEVEL_UP, BindingDataType.ITEM_MAGNET, BindingDataType.ITEM_SHAKE }.Sum(Int);

        [Fact]
        public void TheClearThatCompletesTheUserLevelOpensItsLevelUpPanelByParityWhichGrantsItsReward()
        {
            GameManager game = LoadStage();
            UINavigationController navigation = Object.FindObjectOfType<UINavigationController>();
            DataContext.Instance.SetData(BindingDataType.COIN, 5);
            // With progress 1 the coming clear completes the level, and the new level 2, being
            // even, opens PanelLevelUpEven.
            DataContext.Instance.SetData(BindingDataType.USER_LEVEL_PROGRESS_C, 1);
            Spawn(2, -0.45f, 0f);
            Spawn(2, 0.45f, 0f);
            EngineHost.RunSeconds(4.6f);
            Assert.IsType<PanelLevelUpEven>(navigation.topPanel);
            // After the level-up the values are level 2, next 3, and progress 0 out of 3.
            Assert.Equal(new[] { 2, 3, 0, 3 }, new[] { Int(BindingDataType.USER_LEVEL_CURR), Int(BindingDataType.USER_LEVEL_NEXT), Int(BindingDataType.USER_LEVEL_PROGRESS_C), Int(BindingDataType.USER_LEVEL_PROGRESS_T) });
            EngineHost.RunSeconds(0.6f);
            Click<PanelLevelUpEven>("btnClose");
            EngineHost.RunSeconds(1f);
            Assert.IsType<PanelStageClear>(navigation.topPanel);
            // Coins: 5 + 30 clear reward + 100 paid when the even level-up panel closes, after
            // which the clear panel is back on top.
            Assert.Equal(5 + 30 + 100, Int(BindingDataType.COIN));

            // Reopening the pre-clear panel by hand runs another clear, with the first unit as the
            // shown ball.
            navigation.OpenPanel<PanelStageClearBefore>().Init(3, game.units[0]);
            EngineHost.RunSeconds(4f);
            // One clear at progress 0 only moves it to 1, and no level-up panel opens.
            Assert.Equal(1, Int(BindingDataType.USER_LEVEL_PROGRESS_C));
            Assert.IsType<PanelStageClear>(navigation.topPanel);

            // At progress 2 the next clear makes 3 of 3, so level 3, being odd, opens
            // PanelLevelUpOdd.
            DataContext.Instance.SetData(BindingDataType.USER_LEVEL_PROGRESS_C, 2);
            navigation.OpenPanel<PanelStageClearBefore>().Init(3, game.units[0]);
            EngineHost.RunSeconds(4.6f);
            PanelLevelUpOdd odd = Assert.IsType<PanelLevelUpOdd>(navigation.topPanel);
            // The reward is identified by matching the panel's sprite name to the type of a
            // LEVELUP_REWARDS entry.
            ChestProduct reward = Constants.LEVELUP_REWARDS.Single(r => r.type.ToString() == odd.transform.Find("sprReward").GetComponent<UISprite>().spriteName);
            int before = Stock();
            Click<PanelLevelUpOdd>("btnNo");
            // Declining with btnNo still pays that reward's amount.
            Assert.Equal(before + reward.amount, Stock());
        }

        [Fact]
        public void TheClearsAdButtonPaysTheAdRewardOnceAndNoInterstitialFollows()
        {
            List<string> log = new List<string>();
            Application.logMessageReceived += (message, trace, type) => log.Add(message);
            // Ads are turned on so the clear can show them, and an interstitial is available
            // before the tap.
            DataContext.Instance.SetData(BindingDataType.NO_ADS, false);
            GoogleMobileAdsManager.Instance.Init(null);
            LoadStage();
            DataContext.Instance.SetData(BindingDataType.COIN, 5);
            Spawn(2, -0.45f, 0f);
            Spawn(2, 0.45f, 0f);
            EngineHost.RunSeconds(4.6f);
            PanelStageClear clear = Object.FindObjectOfType<PanelStageClear>();
            Assert.Equal("30", clear.transform.Find("lblAdRewardAmount").GetComponent<UILabel>().text);
            Assert.True(AdControl.Instance.CanShowInterstitial());

            Click<PanelStageClear>("btnAd/btnBuy");
            EngineHost.RunSeconds(1f);
            // Coins: 5 + 30 free reward + 30 ad reward = 65.
            Assert.Equal(5 + 30 + 30, Int(BindingDataType.COIN));
            Assert.Single(log, "[GoogleMobileAds] rewarded ad rewardvideo shown");
            // The rewarded ad is shown once, and no interstitial follows it when the panel closes.
            Assert.DoesNotContain("[GoogleMobileAds] interstitial interstitial shown", log);
            Assert.Null(Object.FindObjectOfType<PanelStageClear>());
            Assert.NotNull(Object.FindObjectOfType<PanelStageStart>());
        }

        [Fact]
        public void AGoalPastTheLastClearRewardGetsTheLastOne()
        {
            GameManager game = LoadStage();
            // The goal is 3 past the last reward level, so the label must show the last entry,
            // CLEAR_REWARDS[CLEAR_REWARD_LEVEL_MAX].
            Object.FindObjectOfType<UINavigationController>().OpenPanel<PanelStageClear>().Init(Constants.CLEAR_REWARD_LEVEL_MAX + 3, Spawn(1, 0f, 0f));
            EngineHost.RunFrame();
            Assert.Equal(Constants.CLEAR_REWARDS[Constants.CLEAR_REWARD_LEVEL_MAX].amount.ToString(), Object.FindObjectOfType<PanelStageClear>().transform.Find("lblFreeRewardAmount").GetComponent<UILabel>().text);
        }

        [Fact]
        public void FromTheInitialCountEveryReviewCountClearsAndALevelUpAskForAReviewUntilAStarRates()
        {
            LoadStage();
            UINavigationController navigation = Object.FindObjectOfType<UINavigationController>();
            List<string> log = new List<string>();
            Application.logMessageReceived += (message, trace, type) => log.Add(message);
            AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
            Ball unit = Spawn(1, 0f, 0f);
            // One clear; a level progress of 1 completes level 1.
            void Clear(int progress)
            {
                DataContext.Instance.SetData(BindingDataType.USER_LEVEL_PROGRESS_C, progress);
                navigation.OpenPanel<PanelStageClearBefore>().Init(3, unit);
                EngineHost.RunSeconds(4.6f);
            }
            GameSettings settings = GameSettings.Instance;
            // Runs reviewInitialCount - 1 clears with no review; with a count of 3, two clears
            // pass quietly and the third asks.
            for (int i = 1; i < settings.reviewInitialCount; i++)
            {
                Clear(0);
                Assert.Null(Object.FindObjectOfType<PanelReview>());
            }
            Clear(0);
            Assert.IsType<PanelReview>(navigation.topPanel);
            Click<PanelReview>("btnClose");
            EngineHost.RunSeconds(1f);

            // A clear that completes a level shows the level-up panel first, and the review only
            // once that panel closes.
            Clear(1);
            Click<PanelLevelUpEven>("btnClose");
            EngineHost.RunSeconds(1f);
            Assert.IsType<PanelReview>(navigation.topPanel);
            Click<PanelReview>("btnStar5");
            EngineHost.RunSeconds(2f);
            // The review asked after a level-up reports location=levelup, and five stars open the
            // store.
            Assert.Contains(log, line => line.Contains("n_stars=5") && line.Contains("location=levelup"));
            Assert.Contains(log, line => line.StartsWith("OpenURL: "));
            // After a star rating, reviewCount - 1 more clears ask for nothing.
            for (int i = 1; i < settings.reviewCount; i++)
            {
                Clear(0);
            }
            Assert.Null(Object.FindObjectOfType<PanelReview>());
        }
    }
}
