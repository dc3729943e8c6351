/*
 * Drives the achievement, rating, review, sign-in, leaderboard, local-notification and share code
 * through EngineHost. Each outcome is checked either in shared state (DataContext, PlayerPrefs,
 * AchieveSettings, the notification and share stubs) or in Unity log messages. The constructor
 * hooks OnLog into Application.logMessageReceived so every message logged during a test lands in
 * log, and Dispose unhooks it before the base teardown. Several assertions compare whole log
 * lines, so the exact text the code under test logs is part of what these tests pin down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Qualetro.Achievement;
using UnityEngine;
using UnityNotification;
using Xunit;

namespace Qualetro.Tests
{
    public class SocialTests : EngineTest, IDisposable
    {
        /// <summary>
        /// Holds messages of every LogType in arrival order. xUnit builds a new instance of the
        /// test class for each test, so each test starts with an empty list.
        /// </summary>
        private readonly List<string> log = new List<string>();

        public SocialTests()
        {
            Application.logMessageReceived += OnLog;
        }

        private void OnLog(string message, string trace, LogType type) => log.Add(message);

        /// <summary>
        /// Registers a minimal Menu scene that holds only a navigation controller, loads it, and
        /// runs one frame before looking the controller up. This lets tests open screens without
        /// the full game's scenes.
        /// </summary>
        private UINavigationController LoadScene()
        {
            EngineHost.RegisterScene("Menu", () => new GameObject("navigationController", typeof(UINavigationController)));
            EngineHost.LoadScene("Menu");
            EngineHost.RunFrame();
            return UnityEngine.Object.FindObjectOfType<UINavigationController>();
        }

        /// <summary>
        /// Reads the coin count by casting the COIN entry to IDataProvider&lt;int&gt;; the cast
        /// throws if that entry is held in another form.
        /// </summary>
        private static int Coins => ((IDataProvider<int>)DataContext.Instance.GetData(BindingDataType.COIN)).Value;

        [Fact]
        public void MergesUnlockTheMergeAchievementWhoseRewardIsGrantedOnceAndProgressSurvivesARestart()
        {
            DataContext.Instance.SetData(BindingDataType.COIN, 10);
            AchieveHelper.Init();
            AchieveControl control = AchieveControl.Instance;
            // Entry 6 also counts merges, as the check after the restart shows.
            AchieveSetting merge100 = AchieveSettings.Instance[5];

            // One call adds 99 merges at once; the next call adds the 100th, which is the first to
            // put entry 5 among the new unlocks.
            control.Incr(DefineAchieveKeys.CAT_MERGE, "", "", false, 99);
            Assert.Equal(99, merge100.current);
            Assert.Equal(99, control.Get(DefineAchieveKeys.CAT_MERGE, "", "100"));
            // A category argument that matches nothing reads 0 rather than the merge count.
            Assert.Equal(0, control.Get(DefineAchieveKeys.CAT_MERGE, "none", ""));
            Assert.Empty(control.GetNewUnlockedAchieveIds());
            control.Incr(DefineAchieveKeys.CAT_MERGE, "", "", false, 1);
            Assert.Equal(new[] { 5 }, control.GetNewUnlockedAchieveIds());
            // The reward of a newly unlocked entry is paid into coins: the test expects the
            // balance to rise by exactly rewardId, from 10 to 10 + rewardId.
            Assert.Equal(new[] { merge100.rewardId }, AchieveHelper.GetRewards(AchieveHelper.GetNewUnlocked()));
            Assert.Equal(10 + merge100.rewardId, Coins);

            // Unlocked once: further merges count only towards the next tier and grant nothing.
            Assert.Empty(AchieveHelper.Report(DefineAchieveKeys.CAT_MERGE));
            Assert.Equal(10 + merge100.rewardId, Coins);

            EngineHost.Reset();
            AchieveHelper.Init();
            // Worked count: 99 + 1 + 1 = 101 merges were reported, so entry 5 stops at its 100
            // while entry 6 keeps all 101. The unlock and its deco survive the reset, while the
            // new-unlock list comes back empty.
            Assert.Equal((100, 101), (merge100.current, AchieveSettings.Instance[6].current));
            Assert.Contains(merge100.rewardId, AchieveHelper.GetUnlockedDecos());
            Assert.Empty(AchieveHelper.GetNewUnlocked());
        }

        [Fact]
        public void TheStartCountsOneVisitADayAndALaunchAndReportsReachOnlyTheirCategoryAndAction()
        {
            // Loading the splash scene twice on the same day leaves entry 1 at 1.
            Example.Program.RegisterScenes();
            EngineHost.LoadScene(SceneType.SPLASH);
            EngineHost.LoadScene(SceneType.SPLASH);
            Assert.Equal(1, AchieveSettings.Instance[1].current);
            // Backdating the stored visit day makes the third splash load fall on a new day, and
            // the assertion expects entry 2 at 2.
            PlayerData.Set("_ACHIEVE_VISIT_DAY", "20000101");
            EngineHost.LoadScene(SceneType.SPLASH);
            Assert.Equal(2, AchieveSettings.Instance[2].current);
            // CHECK_COUNT rises on every one of the three splash loads, whatever the stored day.
            Assert.Equal(3, PlayerPrefs.GetInt(RateControl.CHECK_COUNT));

            AchieveHelper.Report(DefineAchieveKeys.CAT_GATCHA, DefineAchieveKeys.ACT_GATCHA_FREE);
            AchieveHelper.WatchAd();
            // Only the entries bound to the reported category and action move. After one free
            // gatcha and one ad, entries 4 and 7 read 1 while 3 and 9 stay 0, and entry 4 is
            // already unlocked at that count.
            Assert.Equal((0, 1, 1, 0), (AchieveSettings.Instance[3].current, AchieveSettings.Instance[4].current, AchieveSettings.Instance[7].current, AchieveSettings.Instance[9].current));
            Assert.True(AchieveSettings.Instance[4].isUnlocked);
        }

        [Fact]
        public void LeaderboardAndAchievementScreensSignInAndScoresReadBack()
        {
            UINavigationController navigation = LoadScene();
            // Opening either screen signs in. After a second of frames no panel is left open, no
            // missing-prefab message appears, and the sign-in is stored as SOCIAL_LOGGED_IN = 1.
            SocialHelper.OpenLeaderboard(navigation);
            SocialHelper.OpenAchievement(navigation);
            EngineHost.RunSeconds(1f);
            Assert.Null(navigation.topPanel);
            Assert.DoesNotContain(log, m => m.Contains("no panel prefab"));
            Assert.Contains("Social: leaderboard screen", log);
            Assert.Contains("Social: achievements screen", log);
            Assert.True(SocialControl.Instance.isLogInSuccessed);
            Assert.Equal(1, PlayerPrefs.GetInt(SocialControl.SOCIAL_LOGGED_IN));

            bool reported = false;
            // No frames run between these three calls and the asserts below, so the score report,
            // the score load and the rank fetch are expected to call back before returning.
            SocialControl.Instance.SetScore(GPGSIds.leaderboard_best_score, 1234, ok => reported = ok);
            List<SocialControl.UserRank> board = null;
            SocialControl.Instance.LoadScores(GPGSIds.leaderboard_best_score, (List<SocialControl.UserRank> ranks) => board = ranks);
            SocialControl.UserRanks fetched = null;
            SocialRanks.Fetch(GPGSIds.leaderboard_best_score, 1, 10, ranks => fetched = ranks);

            Assert.True(reported);
            Assert.Equal(1234, Assert.Single(board).score);
            SocialControl.UserRank me = Assert.Single(fetched.ranks);
            // The only ranked player is the signed-in user, at rank 1 with the 1234 just reported,
            // both in the list and as fetched.me.
            Assert.Equal((1, 1234, SocialControl.Instance.userName), (me.rank, me.score, me.name));
            Assert.Equal(1234, fetched.me.score);
        }

        [Fact]
        public void RatePromptFollowsItsRulesUntilRated()
        {
            RateControl rate = RateControl.Instance;
            // Init runs twice under version 1, and the assertions expect that to meet a Count rule
            // of 2 but not of 3.
            rate.Init(1);
            rate.Init(1);
            List<RatePromptRule> Rule(RateCondition condition, int amount) => new List<RatePromptRule> { new RatePromptRule { condition = condition, amount = amount } };

            Assert.True(rate.ShouldPrompt(RatePromptType.ConditionPassed, RatePromptRepeatType.Once, Rule(RateCondition.Count, 2)));
            Assert.False(rate.ShouldPrompt(RatePromptType.ConditionPassed, RatePromptRepeatType.Once, Rule(RateCondition.Count, 3)));
            Assert.False(rate.ShouldPrompt(RatePromptType.ConditionPassed, RatePromptRepeatType.Once, Rule(RateCondition.LaunchTime, 10)));
            // Type None never prompts, even with a rule that asks for nothing.
            Assert.False(rate.ShouldPrompt(RatePromptType.None, RatePromptRepeatType.Once, Rule(RateCondition.Count, 0)));

            // Asked but not rated: Once stops, Rated asks again once the wait since asking has passed.
            PlayerPrefsEnvelope.SetInt(RateControl.ASKED, 1);
            PlayerPrefsEnvelope.SetDateTime(RateControl.LAST_ASKED_TIME, DateTime.Now.AddMinutes(-5));
            // Worked timing: the prompt was asked five minutes ago and not rated, so Once no
            // longer prompts. Under Rated, a Time rule of 10 fails while 4 passes, because the
            // five minutes are measured against the rule's amount.
            Assert.False(rate.ShouldPrompt(RatePromptType.Once, RatePromptRepeatType.Once, Rule(RateCondition.Count, 0)));
            Assert.False(rate.ShouldPrompt(RatePromptType.ConditionPassed, RatePromptRepeatType.Rated, Rule(RateCondition.Time, 10)));
            Assert.True(rate.ShouldPrompt(RatePromptType.ConditionPassed, RatePromptRepeatType.Rated, Rule(RateCondition.Time, 4)));

            // ShowPrompt logs the store page for Application.identifier, after which even Rated
            // repetition stops prompting.
            rate.ShowPrompt();
            Assert.Contains("OpenURL: market://details?id=" + Application.identifier, log);
            Assert.False(rate.ShouldPrompt(RatePromptType.Once, RatePromptRepeatType.Rated, Rule(RateCondition.Count, 0)));

            // A new version may ask again.
            rate.Init(2);
            // Under version 2 only one Init has run, so Count 2 fails again, while the Time 10
            // rule now passes.
            Assert.True(rate.ShouldPrompt(RatePromptType.ConditionPassed, RatePromptRepeatType.Once, Rule(RateCondition.Time, 10)));
            Assert.False(rate.ShouldPrompt(RatePromptType.ConditionPassed, RatePromptRepeatType.Once, Rule(RateCondition.Count, 2)));
        }

        [Fact]
        public void ReviewStarsLogTheStarsAndOpenTheStorePage()
        {
            Example.Program.RegisterScenes();
            EngineHost.LoadScene(SceneType.SPLASH);
            UINavigationController navigation = UnityEngine.Object.FindObjectOfType<UINavigationController>();
            // Half a second of frames passes before the first tap.
            PanelReview panel = (PanelReview)navigation.OpenPanel(PanelType.REVIEW);
            EngineHost.RunSeconds(0.5f);

            // a low rating, tapped twice, is logged once and opens no store page
            UICamera.Notify(panel.transform.Find("btnStar1").gameObject, "OnClick", null);
            UICamera.Notify(panel.transform.Find("btnStar1").gameObject, "OnClick", null);
            EngineHost.RunSeconds(2f);
            // Assert.Single proves the second tap on star 1 added no second analytics line.
            Assert.Single(log, "[FirebaseAnalytics] google_pl.rev n_stars=1, location=ingame");
            Assert.DoesNotContain("OpenURL: " + AppHelper.reviewUrl, log);
            // Unity's overloaded == reports a destroyed object as null while the C# reference is
            // still set. This checks that the panel closed itself, which Assert.Null would not
            // detect.
            Assert.True(panel == null);
            // A low rating does not count as rated: a Once/Rated check with no rules still
            // prompts.
            Assert.True(RateControl.Instance.ShouldPrompt(RatePromptType.Once, RatePromptRepeatType.Rated, new List<RatePromptRule>()));

            panel = (PanelReview)navigation.OpenPanel(PanelType.REVIEW);
            EngineHost.RunSeconds(0.5f);
            UICamera.Notify(panel.transform.Find("btnStar4").gameObject, "OnClick", null);
            EngineHost.RunSeconds(2f);
            Assert.Contains("[FirebaseAnalytics] google_pl.rev n_stars=4, location=ingame", log);
            // Four stars opens AppHelper.reviewUrl, and afterwards the same check stops prompting.
            Assert.Contains("OpenURL: " + AppHelper.reviewUrl, log);
            Assert.True(panel == null);
            Assert.False(RateControl.Instance.ShouldPrompt(RatePromptType.Once, RatePromptRepeatType.Rated, new List<RatePromptRule>()));
        }

        [Fact]
        public void NotificationsAreScheduledOnPauseAndCancelledOnResume()
        {
            LocalNotificationControl control = LocalNotificationControl.Instance;
            control.Init();
            DateTime now = DateTime.Now;
            // Items are added out of date order, and one date is already past.
            control.AddNotificationData(new LocalNotificationControl.NotificationData { title = "later", fireDate = now.AddHours(2) });
            control.AddNotificationData(new LocalNotificationControl.NotificationData { title = "past", fireDate = now.AddMinutes(-1) });
            control.AddNotificationData(new LocalNotificationControl.NotificationData { title = "soon", fireDate = now.AddHours(1) });

            EngineHost.SendPause(true);
            // Pausing schedules only future items, sorted by fire date: soon (+1 h) comes before
            // later (+2 h), and past (-1 min) is dropped.
            Assert.Equal(new[] { "soon", "later" }, UnityNotificationManager.scheduled.ConvertAll(n => n.title));
            // The +2 h item keeps its date to within two seconds either way.
            Assert.InRange((UnityNotificationManager.scheduled[1].fireTime - now.AddHours(2)).TotalSeconds, -2, 2);
            EngineHost.SendPause(false);
            // Resuming cancels everything that was scheduled.
            Assert.Empty(UnityNotificationManager.scheduled);
        }

        [Fact]
        public void ShareHandsTextAndImageToTheShareSheet()
        {
            // The texture reaches ShareSheet as an image file, and decoding that file back yields
            // the original 4×3 size.
            SocialShare.Share(new Texture2D(4, 3), "my score", "title");
            Assert.Equal(("my score", "title"), (ShareSheet.text, ShareSheet.subject));
            Texture2D shared = new Texture2D(1, 1);
            Assert.True(shared.LoadImage(File.ReadAllBytes(ShareSheet.imagePath)));
            Assert.Equal((4, 3), (shared.width, shared.height));

            SocialShare.Share("text only", null);
            Assert.Equal("text only", ShareSheet.text);
            // Sharing text alone leaves imagePath null, even after the image share above.
            Assert.Null(ShareSheet.imagePath);
        }

        /// <summary>
        /// Because this class lists IDisposable itself, the interface call xUnit makes maps to this
        /// method rather than the base one. It unhooks the log handler and then calls base.Dispose
        /// so the engine teardown still runs.
        /// </summary>
        public new void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            base.Dispose();
        }
    }
}
