/*
 * Covers item use and the end of a stage in the Game scene: bomb, level-up, magnet and shake,
 * chest rewards, merge effects, the explosion repulsor, continuing after a loss with coins or a
 * rewarded ad, and restoring a saved stage. LoadStage seeds the random generator and builds a
 * table with no starting balls. Press clicks a HUD button by its child name, and Shoot pulls the
 * waiting unit back 400 screen units so it flies along +z. Item stocks are set in DataContext
 * before a button is pressed and read back from it afterward.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ItemTests : EngineTest
    {
        /// The Game scene as the start builds it, with an empty table and no timed spawns: SceneGame bootstraps it.
        private static GameManager LoadStage()
        {
            G.isPaused = false;
            AchieveHelper.Init();
            // A fixed seed keeps any random choice the same on every run.
            UnityEngine.Random.InitState(1);
            EngineHost.RegisterScene(SceneType.GAME, () => Example.Program.BuildGameScene("{\"_initialBalls\": 0, \"_spawnFirstDelay\": 100, \"chestDuration\": 0}"));
            EngineHost.LoadScene(SceneType.GAME);
            EngineHost.RunFrame();
            return GameManager.Instance;
        }

        private static Ball Spawn(int level, float x, float z)
            => GameManager.Instance.SpawnBall(level, new Vector3(x, 0f, z), Ball.ANIM_STATE_DROP, 0);

        private static int Data(string key) => (int)DataContext.Instance.GetData(key).Value;

        /// <summary>
        /// Coins plus the four item stocks, summed so a test can see that a reward added something
        /// of any kind.
        /// </summary>
        private static int Stock() => new[] { BindingDataType.COIN, BindingDataType.ITEM_BOMB, BindingDataType.ITEM_LEVEL_UP, BindingDataType.ITEM_MAGNET, BindingDataType.ITEM_SHAKE }.Sum(Data);

        private static void Press(string button)
        {
            // If the HUD is not open, it is opened through the navigation controller before the
            // button is looked up.
            PanelGame hud = Object.FindObjectOfType<PanelGame>() ?? Object.FindObjectOfType<UINavigationController>().OpenPanel<PanelGame>();
            UICamera.Notify(hud.transform.Find(button).gameObject, "OnClick", null);
        }

        /// Press on the waiting unit, pull back and release: it is shot toward the table's centre.
        private static void Shoot()
        {
            GameObject catcher = FallThroughCatcher.Instance.gameObject;
            GameEnvironment env = Object.FindObjectOfType<GameEnvironment>();
            Vector3 onBall = env.cam.WorldToScreenPoint(GameManager.Instance.game.currUnit.transform.position);
            UICamera.lastEventPosition = new Vector2(onBall.x, onBall.y);
            UICamera.Notify(catcher, "OnPress", true);
            UICamera.Notify(catcher, "OnDrag", new Vector2(0f, -400f));
            UICamera.Notify(catcher, "OnPress", false);
        }

        [Fact]
        public void ABombShotBlowsTheBallsItHitsOutwardAndSpendsOneBomb()
        {
            GameManager game = LoadStage();
            // With no bombs in stock, the button does nothing and item mode stays off.
            DataContext.Instance.SetData(BindingDataType.ITEM_BOMB, 0);
            Press("btnBomb");
            Assert.False(game.game.isItemMode);

            DataContext.Instance.SetData(BindingDataType.ITEM_BOMB, 1);
            // Two balls of different levels sit on either side of x = 0, in the path of the shot.
            Ball left = Spawn(0, -0.6f, 0f);
            Ball right = Spawn(1, 0.65f, 0f);
            // The waiting ball before the bomb replaces it; it is the current unit again once the
            // bomb has been used.
            Ball kept = game.game.currUnit;
            Press("btnBomb");
            Assert.True(game.game.isItemMode);
            Assert.Equal(UnitType.Bomb, game.game.currUnit.type);
            Assert.NotNull(Object.FindObjectOfType<PanelItemUse>());

            Shoot();
            EngineHost.RunSeconds(1f);
            // One bomb is spent and the balls are blown apart along x. The bomb unit is gone, and
            // item mode and its panel are closed.
            Assert.Equal(0, Data(BindingDataType.ITEM_BOMB));
            Assert.True(left.body.velocity.x < -0.5f);
            Assert.True(right.body.velocity.x > 0.5f);
            Assert.DoesNotContain(game.units, u => u.type == UnitType.Bomb);
            Assert.False(game.game.isItemMode);
            Assert.Same(kept, game.game.currUnit);
            Assert.Null(Object.FindObjectOfType<PanelItemUse>());
        }

        [Fact]
        public void LevelUpRaisesTheBallItHitsAndAMagnetPullsTwoBallsOfOneLevelTogetherUntilTheyMerge()
        {
            GameManager game = LoadStage();
            DataContext.Instance.SetData(BindingDataType.ITEM_LEVEL_UP, 1);
            DataContext.Instance.SetData(BindingDataType.ITEM_MAGNET, 1);
            // Level-up destroys the level-3 ball it hits (hence == null) and leaves a level-4 ball
            // in its place.
            Ball target = Spawn(3, 0f, 0f);
            Press("btnLevelUp");
            Shoot();
            EngineHost.RunSeconds(1f);
            Assert.True(target == null);
            Assert.Equal(new[] { 4 }, game.units.Where(u => !u.onFirstSpot).Select(u => u.level));
            Assert.Equal(0, Data(BindingDataType.ITEM_LEVEL_UP));

            // Two level-0 balls far apart on opposite sides. Within 4 s of the magnet shot they
            // are pulled together and merge into level 1, leaving levels 1 and 4.
            Spawn(0, -3f, 1f);
            Spawn(0, 3f, -1f);
            EngineHost.RunSeconds(1f);
            Press("btnMagnet");
            Shoot();
            EngineHost.RunSeconds(4f);
            Assert.Equal(new[] { 1, 4 }, game.units.Where(u => !u.onFirstSpot).Select(u => u.level).OrderBy(l => l));
            Assert.Equal(0, Data(BindingDataType.ITEM_MAGNET));
        }

        [Fact]
        public void ShakePushesEveryBallWithMoreThanTenBallsAndCannotBeUsedWithTen()
        {
            GameManager game = LoadStage();
            DataContext.Instance.SetData(BindingDataType.ITEM_SHAKE, 1);
            // Nine balls on a 3×3 grid from (-2, -2) to (2, 2) with spacing 2, with levels
            // alternating 0 and 1.
            Ball[] balls = Enumerable.Range(0, 9).Select(i => Spawn(i % 2, -2f + (i % 3) * 2f, -2f + (i / 3) * 2f)).ToArray();
            // Nine placed balls plus the waiting one make ten units, so shake is refused: the
            // stock stays at 1 and no ball leaves y = 0.
            Press("btnShake");
            EngineHost.RunSeconds(0.5f);
            Assert.Equal(1, Data(BindingDataType.ITEM_SHAKE));
            Assert.All(balls, b => Assert.Equal(0f, b.transform.position.y));

            // A tenth placed ball makes eleven units, so shake is used: the stock drops to 0 and
            // every placed ball moves within 0.1 s.
            balls = balls.Append(Spawn(3, 3f, 0f)).ToArray();
            Vector3[] before = balls.Select(b => b.transform.position).ToArray();
            Press("btnShake");
            EngineHost.RunSeconds(0.1f);
            Assert.Equal(0, Data(BindingDataType.ITEM_SHAKE));
            // Zip pairs each ball (First) with its saved position (Second).
            Assert.All(balls.Zip(before), p => Assert.NotEqual(p.Second, p.First.transform.position));
            Assert.False(game.game.isItemMode);
            Assert.NotNull(game.game.currUnit);
        }

        [Fact]
        public void ABallHittingAChestOpensTheChestWhoseRewardIsClaimedFree()
        {
            LoadStage();
            // A level-1 ball placed beside a chest; their contact opens the reward panel and
            // pauses the game.
            Spawn(1, -0.45f, 0f);
            GameManager.Instance.SpawnBall(0, new Vector3(0.45f, 0f, 0f), Ball.ANIM_STATE_DROP, 0, UnitType.Chest);
            EngineHost.RunSeconds(0.5f);
            PanelRewardChest chest = Object.FindObjectOfType<PanelRewardChest>();
            Assert.True(G.isPaused);
            int before = Stock();
            // The free claim takes effect on the click itself, before any frame runs.
            UICamera.Notify(chest.transform.Find("btnClaimFree").gameObject, "OnClick", null);
            Assert.True(Stock() > before);
            // Closing comes 3 s later; one second after that the panel is gone and the pause is
            // lifted.
            EngineHost.RunSeconds(3f);
            UICamera.Notify(chest.transform.Find("btnClose").gameObject, "OnClick", null);
            EngineHost.RunSeconds(1f);
            Assert.Null(Object.FindObjectOfType<PanelRewardChest>());
            Assert.False(G.isPaused);
        }

        [Fact]
        public void AMergeSpawnsItsEffectAndScorePopupWhichRemoveThemselves()
        {
            LoadStage();
            // A merging level-1 pair: its effect exists at 0.5 s, and by 2 s both the effect and
            // the score popup have destroyed themselves.
            Spawn(1, -0.45f, 0f);
            Spawn(1, 0.45f, 0f);
            EngineHost.RunSeconds(0.5f);
            Assert.NotNull(Object.FindObjectOfType<VfxBallMerge>());

            EngineHost.RunSeconds(1.5f);
            Assert.Null(Object.FindObjectOfType<VfxBallMerge>());
            Assert.Null(Object.FindObjectOfType<VfxUIScorePlus>());
        }

        [Fact]
        public void ExplosionSetsUpARepulsorThatPushesWithinItsRadiusAndDestroysItselfWhenItsTimeRunsOut()
        {
            // radius 3, force 20, forceScaleMax 1 and duration 0.5 are written in by JsonUtility.
            // Setup is given a new ForceRepulsor, and its result is used as the effector.
            ExplosionEffect explosion = ScriptableObject.CreateInstance<ExplosionEffect>();
            JsonUtility.FromJsonOverwrite("{\"radius\": 3, \"force\": 20, \"forceScaleMax\": 1, \"duration\": 0.5}", explosion);
            ForceEffector repulsor = explosion.Setup(new GameObject("Repulsor").AddComponent<ForceRepulsor>());

            Rigidbody near = new GameObject("Near").AddComponent<Rigidbody>();
            Rigidbody far = new GameObject("Far").AddComponent<Rigidbody>();
            // The repulsor stays at the origin, so near (1 away) is inside radius 3 and gets
            // pushed along +x, while far (4 away) stays at rest.
            near.transform.position = new Vector3(1, 0, 0);
            far.transform.position = new Vector3(4, 0, 0);
            repulsor.Apply(near.transform, near);
            repulsor.Apply(far.transform, far);
            EngineHost.RunFrames(2);
            Assert.True(near.velocity.x > 0f);
            Assert.Equal(Vector3.zero, far.velocity);
            // Still live at 0.3 s plus the two frames; past the 0.5 s duration it is dead and
            // destroyed, which == null detects through Unity's destroyed-object check.
            EngineHost.RunSeconds(0.3f);
            Assert.True(repulsor.IsLive());
            EngineHost.RunSeconds(0.2f);
            Assert.False(repulsor.IsLive());
            Assert.True(repulsor == null);
        }

        [Fact]
        public void ABallOutsideTheSafeAreaEndsTheStageWhichCoinsOrAnAdContinueWithinTheLimits()
        {
            GameManager game = LoadStage();
            // 99 coins are too few. The later step from 150 to 50 shows that a coin continue costs
            // 100.
            DataContext.Instance.SetData(BindingDataType.COIN, 99);
            DataContext.Instance.SetData(BindingDataType.SCORE_NOW, 10);
            // One ball already lies outside the safe area at x = 6, and two more move outward.
            // Three frames bring a pending loss, the game-over panel and a pause.
            Ball lost = Spawn(0, 6f, 0f);
            Spawn(0, 0f, 4.6f).body.velocity = new Vector3(0f, 0f, 1.5f);
            Spawn(0, -3.3f, 0f).body.velocity = new Vector3(-3.5f, 0f, 0f);
            EngineHost.RunFrames(3);
            PanelGameOver over = Object.FindObjectOfType<PanelGameOver>();
            Assert.NotNull(over);
            Assert.True(Game.willDie);
            Assert.True(G.isPaused);

            // too few coins: nothing happens
            GameObject coin = over.transform.Find("widContinue/btnContinueCoin").gameObject;
            UICamera.Notify(coin, "OnClick", null);
            Assert.Equal(99, Data(BindingDataType.COIN));
            Assert.True(G.isPaused);

            // With 150 coins the panel is closed and opened again. The coin continue then spends
            // 100 coins, lifts the pause, removes the lost ball and counts one continue; 3 s later
            // no loss is pending.
            DataContext.Instance.SetData(BindingDataType.COIN, 150);
            over.CloseSelf();
            EngineHost.RunFrame();
            over = Object.FindObjectOfType<UINavigationController>().OpenPanel<PanelGameOver>();
            UICamera.Notify(over.transform.Find("widContinue/btnContinueCoin").gameObject, "OnClick", null);
            EngineHost.RunFrames(3);
            Assert.Equal(50, Data(BindingDataType.COIN));
            Assert.False(G.isPaused);
            Assert.True(lost == null);
            Assert.Equal(1, Game.continueCount);
            EngineHost.RunSeconds(3f);
            Assert.False(Game.willDie);

            // past continueMaxCount no continue is offered; retry starts the stage again
            Spawn(0, 0f, -6f);
            EngineHost.RunFrames(3);
            // The earlier game-over panel may still be present while it closes, so the open panel
            // is picked by its state.
            over = GameObject.Find("UI Root").GetComponentsInChildren<PanelGameOver>().Single(p => !p.isClosing && !p.isClosed);
            Assert.False(over.transform.Find("widContinue").gameObject.activeSelf);
            // Retry reloads the scene: a new GameManager replaces the old one and the game is not
            // paused.
            UICamera.Notify(over.transform.Find("btnRetry").gameObject, "OnClick", null);
            EngineHost.RunFrame();
            Assert.NotSame(game, GameManager.Instance);
            Assert.False(G.isPaused);
        }

        [Fact]
        public void ARewardedAdContinuesTheStageAndTheFailAndContinueAreReported()
        {
            // The log hook and analytics come before the load, so the fail, continue and ad lines
            // are all captured.
            System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
            Application.logMessageReceived += (message, trace, type) => log.Add(message);
            AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
            GoogleMobileAdsManager.Instance.Init(null);
            LoadStage();
            DataContext.Instance.SetData(BindingDataType.SCORE_NOW, 10);
            Spawn(0, 6f, 0f);
            Spawn(0, 0f, 4.6f).body.velocity = new Vector3(0f, 0f, 1.5f);
            EngineHost.RunFrames(3);
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] STAGE_FAIL"));

            // The ad continue keeps the game paused while the ad runs. After 45 s the stage has
            // continued, with one continue counted and the ad's click and end logged for revive.
            UICamera.Notify(Object.FindObjectOfType<PanelGameOver>().transform.Find("widContinue/btnContinueAd").gameObject, "OnClick", null);
            Assert.True(G.isPaused);
            EngineHost.RunSeconds(45f);
            Assert.False(G.isPaused);
            Assert.False(Game.willDie);
            Assert.Equal(1, Game.continueCount);
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] STAGE_CONTINUE") && line.Contains("ad"));
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] AD_CLICK location=revive"));
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] AD_END location=revive"));
        }

        [Fact]
        public void AStageSavedMidPlayIsRestoredInAFreshGameScene()
        {
            GameManager game = LoadStage();
            GameEnvironment env = Object.FindObjectOfType<GameEnvironment>();
            // The goal, the score of 120 and two balls (one moving along +x) are set up, then
            // GamePause saves the stage. The score is zeroed afterward, so a 120 read later can
            // only come from the restore.
            env.SetGoal(7);
            DataContext.Instance.SetData(BindingDataType.SCORE_NOW, 120);
            Spawn(2, 1f, 1f).body.velocity = new Vector3(0.5f, 0f, 0f);
            Spawn(4, -2f, 0.5f);
            game.GamePause();
            DataContext.Instance.SetData(BindingDataType.SCORE_NOW, 0);

            // A fresh load restores the goal, the score and both balls. The level-4 ball is still
            // at x = -2, while the level-2 ball has moved past 1, so it kept moving after the
            // restore.
            game = LoadStage();
            Assert.Equal(7, game.goal);
            Assert.Equal(120, Data(BindingDataType.SCORE_NOW));
            Ball[] table = game.units.Where(u => !u.onFirstSpot).OrderBy(u => u.level).ToArray();
            Assert.Equal(new[] { 2, 4 }, table.Select(b => b.level));
            Assert.Equal(-2f, table[1].transform.position.x, 3);
            Assert.True(table[0].transform.position.x > 1f);
        }
    }
}
