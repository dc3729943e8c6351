/*
 * Drives the Game scene end to end. LoadStage builds the scene from a table description in JSON,
 * runs one frame and returns the GameManager. Tests then spawn balls directly, send input through
 * UICamera.Notify and advance time with EngineHost. They check the units list, DataContext values,
 * HUD labels and logged analytics lines. The last three tests call CollisionGroup, CollisionGrid
 * and MergeUtil directly, with no scene loaded.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class GameTests : EngineTest
    {
        /// <summary>
        /// No starting balls, a first-spawn delay of 100 and a starting level cap of 0, so only the
        /// balls a test places end up on the table.
        /// </summary>
        private const string EmptyTable = "{\"_initialBalls\": 0, \"_spawnFirstDelay\": 100, \"_initialBallLevelMax\": 0}";

        /// The Game scene as the start builds it, the table's description overwritten by <paramref name="table"/>: SceneGame
        /// opens the HUD and bootstraps the stage.
        private static GameManager LoadStage(string table = null)
        {
            // The pause flag is cleared before every load so a stage never starts paused.
            G.isPaused = false;
            AchieveHelper.Init();
            // The builder is registered again on every load so that this call's table JSON reaches
            // BuildGameScene. A null table is passed through unchanged.
            EngineHost.RegisterScene(SceneType.GAME, () => Example.Program.BuildGameScene(table));
            EngineHost.LoadScene(SceneType.GAME);
            // One frame lets the scene's startup run before GameManager.Instance is read.
            EngineHost.RunFrame();
            return GameManager.Instance;
        }

        /// <summary>
        /// Places a ball of the given level on the y = 0 plane at x, z in the drop animation state;
        /// type lets a test place a coin or a chest instead.
        /// </summary>
        private static Ball Spawn(int level, float x, float z, UnitType type = UnitType.Ball)
            => GameManager.Instance.SpawnBall(level, new Vector3(x, 0f, z), Ball.ANIM_STATE_DROP, 0, type);

        /// <summary>
        /// Looks up a DataContext value by key and casts it to int; every key read here holds an
        /// int.
        /// </summary>
        private static int Data(string key) => (int)DataContext.Instance.GetData(key).Value;

        [Fact]
        public void LoadingTheGameSceneStartsAStage()
        {
            // The log hook is attached before analytics is initialised and the stage is loaded, so
            // the stage-start line is captured.
            List<string> log = new List<string>();
            Application.logMessageReceived += (message, trace, type) => log.Add(message);
            AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
            GameManager game = LoadStage();
            GameEnvironment env = Object.FindObjectOfType<GameEnvironment>();

            // With the default table the stage starts with goal 5 and eight table balls of levels
            // 0 to 2, plus the waiting ball on the first spot.
            Assert.Equal(5, game.goal);
            Ball[] table = game.units.Where(u => !u.onFirstSpot).ToArray();
            Assert.Equal(8, table.Length);
            Assert.All(table, b => Assert.InRange(b.level, 0, 2));
            Assert.All(table, b => Assert.True(env.IsInsideSafeArea(b)));
            // No two table balls overlap: the distance between any two centres exceeds the sum of
            // their radii.
            Assert.All(table, a => Assert.All(table.Where(b => b != a), b => Assert.True((a.transform.position - b.transform.position).magnitude > a.radius + b.radius)));
            // The waiting ball is the current unit, and it sits exactly at the next spawn
            // position.
            Ball first = game.game.currUnit;
            Assert.True(first.onFirstSpot);
            Assert.Equal(env.GetNextUnitSpawnPos(), first.transform.position);
            Assert.Equal(0, Data(BindingDataType.SCORE_NOW));
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] STAGE_START mode=Default"));
        }

        [Fact]
        public void PressDragAndReleaseShootTheWaitingBallAndTheNextOneFollows()
        {
            // A first-spawn delay of 2 makes the following balls appear within the few seconds
            // this test runs.
            GameManager game = LoadStage("{\"_initialBalls\": 0, \"_spawnFirstDelay\": 2}");
            GameEnvironment env = Object.FindObjectOfType<GameEnvironment>();
            Ball ball = game.game.currUnit;
            GameObject catcher = FallThroughCatcher.Instance.gameObject;

            // The press starts on the ball's screen position, which makes the gesture a shot. The
            // drag of -200 in screen y pulls the ball back so it flies along +z.
            Vector3 onBall = env.cam.WorldToScreenPoint(ball.transform.position);
            UICamera.lastEventPosition = new Vector2(onBall.x, onBall.y);
            UICamera.Notify(catcher, "OnPress", true);
            UICamera.Notify(catcher, "OnDrag", new Vector2(0f, -200f));
            UICamera.Notify(catcher, "OnPress", false);
            EngineHost.RunFrame();

            // After one frame the velocity is the shoot force for a 200 pull, divided by mass and
            // scaled by (1 − drag × fixedDeltaTime) for one physics step of damping; only z is
            // non-zero.
            Vector3 expected = env.GetShootForce(Vector3.forward * 200f, ball.radius) * (1f - ball.body.drag * Time.fixedDeltaTime) / ball.body.mass;
            Assert.Equal(expected.z, ball.body.velocity.z, 3);
            Assert.Equal(0f, ball.body.velocity.x, 3);
            Assert.Same(ball, game.game.shootedUnit);
            Assert.Equal(UnitState.Shooted, ball.state);
            Assert.Null(game.game.currUnit);

            // By 1.1 s a new waiting ball has arrived, giving two units with the shot ball. A
            // third unit arrives within the next second.
            EngineHost.RunSeconds(1.1f);
            Assert.NotNull(game.game.currUnit);
            Assert.NotSame(ball, game.game.currUnit);
            Assert.Equal(2, game.units.Count);
            EngineHost.RunSeconds(1f);
            Assert.Equal(3, game.units.Count);

            // a drag that starts off the ball turns the camera instead
            Vector3 spot = env.GetNextUnitSpawnPos();
            // Pressing at the screen origin, away from the ball, turns the horizontal drag into a
            // camera turn. The turn moves the spawn spot, and the waiting ball follows it.
            UICamera.lastEventPosition = Vector2.zero;
            UICamera.Notify(catcher, "OnPress", true);
            UICamera.Notify(catcher, "OnDrag", new Vector2(100f, 0f));
            UICamera.Notify(catcher, "OnPress", false);
            EngineHost.RunSeconds(1f);
            Assert.True(game.game.currUnit.onFirstSpot);
            Assert.NotEqual(spot, env.GetNextUnitSpawnPos());
            Assert.Equal(env.GetNextUnitSpawnPos(), game.game.currUnit.transform.position);
        }

        [Fact]
        public void TwoBallsOfOneLevelInContactMergeScoreAndBuildAComboShownInTheirPopups()
        {
            // Two pairs of balls close enough to touch: level 1 at x ±0.45 on z = 0, and level 2
            // at x ±0.5 on z = 2.
            GameManager game = LoadStage(EmptyTable);
            GameEnvironment env = Object.FindObjectOfType<GameEnvironment>();
            Spawn(1, -0.45f, 0f);
            Spawn(1, 0.45f, 0f);
            Spawn(2, -0.5f, 2f);
            Spawn(2, 0.5f, 2f);

            EngineHost.RunSeconds(0.1f);
            // At 0.1 s neither merge has finished: four placed balls plus the waiting one make
            // five units.
            Assert.Equal(5, game.units.Count);
            HashSet<string> popups = new HashSet<string>();
            // Popups last only briefly, so they are gathered frame by frame for 30 frames; the set
            // keeps each name-and-text pair once.
            for (int i = 0; i < 30; i++)
            {
                EngineHost.RunFrame();
                popups.UnionWith(env.canvas.GetComponentsInChildren<VfxUIScorePlus>().Select(p => p.name + " " + p.GetComponentInChildren<UILabel>().text));
            }
            // The two merges show +4 and +8, and the second merge inside the combo window shows a
            // combo count of 2. The sort is ordinal by text.
            Assert.Equal(new[] { "VfxUIComboCount(Clone) + 2", "VfxUIScorePlus(Clone) + 4", "VfxUIScorePlus(Clone) + 8" }, popups.OrderBy(t => t));

            Ball[] table = game.units.Where(u => !u.onFirstSpot).OrderBy(u => u.level).ToArray();
            Assert.Equal(new[] { 2, 3 }, table.Select(b => b.level));
            // Each merged ball lands at its pair's midpoint: the origin for the level-1 pair and
            // (0, 0, 2) for the level-2 pair.
            Assert.InRange(table[0].transform.position.magnitude, 0f, 0.1f);
            Assert.InRange((table[1].transform.position - new Vector3(0f, 0f, 2f)).magnitude, 0f, 0.1f);
            // The score is 4 + 8 = 12, both in DataContext and in the HUD's lblScore label.
            Assert.Equal(4 + 8, Data(BindingDataType.SCORE_NOW));
            Assert.Equal("12", Object.FindObjectOfType<PanelGame>().transform.Find("lblScore").GetComponent<UILabel>().text);
            Assert.Equal(2, env.GetCombo());
            // The progress bar's x scale matches MergeUtil's value for the goal and the levels now
            // on the table.
            float progress = MergeUtil.CalcNextUnitLevelProgress(game.goal, game.units.Select(u => u.level).ToArray());
            Assert.Equal(progress, env.transform.Find("widProgress").localScale.x, 3);

            // With no further merge for 2.5 s, the combo falls back to 0.
            EngineHost.RunSeconds(2.5f);
            Assert.Equal(0, env.GetCombo());
        }

        [Fact]
        public void BallsOfDifferentLevelsArePushedApartAndACoinHitGivesCoins()
        {
            GameManager game = LoadStage(EmptyTable);
            // Coins start at 10 so that the coin hit's one coin shows as 11.
            DataContext.Instance.SetData(BindingDataType.COIN, 10);
            // A level-0 and a level-1 ball overlap near the origin; they differ in level, so they
            // are pushed apart instead of merging. A coin at (0, 0, 3) has a level-0 ball right
            // beside it.
            Ball small = Spawn(0, 0f, 0f);
            Ball big = Spawn(1, 0.8f, 0f);
            Ball coin = Spawn(0, 0f, 3f, UnitType.Coin);
            Spawn(0, 0.5f, 3f);

            EngineHost.RunSeconds(0.5f);
            Assert.True(big.transform.position.x > 1f);
            Assert.True(small.transform.position.x < -0.2f);
            // The hit destroys the coin. Unity's == reports a destroyed object as null, which
            // Assert.Null, checking the reference, would not.
            Assert.True(coin == null);
            Assert.Equal(11, Data(BindingDataType.COIN));
        }

        [Fact]
        public void AChestAppearsWhereNoBallIsAndStaysUntilHit()
        {
            // A fixed seed makes the chest's position the same on every run.
            Random.InitState(1);
            // chestProb 1 makes a chest certain. The run lasts 0.3 s, past chestDuration 0.2, yet
            // the chest is still there because nothing hit it.
            GameManager game = LoadStage("{\"_spawnFirstDelay\": 100, \"chestDuration\": 0.2, \"chestProb\": 1}");
            for (int i = 0; i < 12; i++)
            {
                // Twelve balls spaced 0.7 radians apart on rings of radius 1, 2 and 3; ring i % 3
                // also sets the level, 0 to 2.
                Spawn(i % 3, Mathf.Cos(i * 0.7f) * (1f + i % 3), Mathf.Sin(i * 0.7f) * (1f + i % 3));
            }
            EngineHost.RunSeconds(0.3f);
            Ball chest = game.units.Single(u => u.type == UnitType.Chest);
            Assert.All(game.units.Where(u => u != chest), u => Assert.True((u.transform.position - chest.transform.position).magnitude >= u.radius + chest.radius));
            // No reward panel is open, because the chest has only been placed, not hit.
            Assert.Null(Object.FindObjectOfType<PanelRewardChest>());
        }

        [Fact]
        public void AMergeThatReachesTheGoalClearsTheStage()
        {
            // With goal 3 the level-1 pair merges to level 2, short of the goal. The level-2 pair
            // then merges to level 3 and clears the stage exactly once.
            GameManager game = LoadStage("{\"_initialBalls\": 0, \"_spawnFirstDelay\": 100, \"_initialGoalA\": 3}");
            GameEnvironment env = Object.FindObjectOfType<GameEnvironment>();
            int clears = 0;
            env.onStageClear.AddListener(() => clears++);
            List<string> log = new List<string>();
            Application.logMessageReceived += (message, trace, type) => log.Add(message);
            AnalyticControl.Init(Constants.ANALYTIC_OPTIONS);
            Spawn(1, -0.45f, 0f);
            Spawn(1, 0.45f, 0f);
            EngineHost.RunSeconds(1f);
            Assert.Equal(0, clears);

            Spawn(2, -0.45f, 2f);
            Spawn(2, 0.45f, 2f);
            EngineHost.RunSeconds(1f);
            Assert.Equal(1, clears);
            // The clear is logged with currentStage=3.
            Assert.Contains(log, line => line.StartsWith("[FirebaseAnalytics] STAGE_CLEAR mode=Default, difficult=0, currentStage=3"));
            Assert.Contains(game.units, u => u.level == 3);
        }

        [Fact]
        public void ARisingBestScoreGoesToTheBoardAndCompletesTheScoreAchievementsItReaches()
        {
            LoadStage(EmptyTable);
            // Both helpers read their results in Social callbacks and assume those run before the
            // call returns; otherwise they return null and 0.
            SocialControl.Instance.Login(null);
            string[] Completed()
            {
                string[] ids = null;
                Social.LoadAchievements(all => ids = all.Where(a => a.completed).Select(a => a.id).OrderBy(id => id).ToArray());
                return ids;
            }
            long Board()
            {
                long best = 0;
                Social.LoadScores(GPGSIds.leaderboard_best_score, scores => best = scores.Single().value);
                return best;
            }
            // Best starts at 0 and the current score at 98. The level-1 merge adds 4, giving 102,
            // which becomes both the best score and the board value.
            DataContext.Instance.SetData(BindingDataType.SCORE_BEST, 0);
            DataContext.Instance.SetData(BindingDataType.SCORE_NOW, 98);
            Spawn(1, -0.45f, 0f);
            Spawn(1, 0.45f, 0f);
            EngineHost.RunSeconds(0.5f);
            Assert.Equal((102, 102L), (Data(BindingDataType.SCORE_BEST), Board()));
            // Reaching 102 completes one score achievement.
            Assert.Equal(new[] { "key_82" }, Completed());

            // From 145 the level-2 merge adds 8, giving 153, and one more achievement is
            // completed.
            DataContext.Instance.SetData(BindingDataType.SCORE_NOW, 145);
            Spawn(2, -0.5f, 2f);
            Spawn(2, 0.5f, 2f);
            EngineHost.RunSeconds(0.5f);
            Assert.Equal((153, 153L), (Data(BindingDataType.SCORE_BEST), Board()));
            Assert.Equal(new[] { "key_81", "key_82" }, Completed());
        }

        [Fact]
        public void PauseFreezesTheBallsAndResumeGivesBackTheirVelocities()
        {
            GameManager game = LoadStage(EmptyTable);
            Ball ball = Spawn(0, 0f, 0f);
            // The ball moves along +x at 1 unit per second before the pause.
            ball.body.velocity = new Vector3(1f, 0f, 0f);

            // After one frame following the application pause message, the ball stays fixed with
            // zero velocity for the next half second.
            EngineHost.SendPause(true);
            EngineHost.RunFrame();
            Vector3 pausedAt = ball.transform.position;
            EngineHost.RunSeconds(0.5f);
            Assert.True(G.isPaused);
            Assert.Equal(pausedAt, ball.transform.position);
            Assert.Equal(Vector3.zero, ball.body.velocity);

            PanelPause pause = Object.FindObjectOfType<PanelPause>();
            // Clicking btnResume clears the pause and gives the velocity back; the 0.8 bound
            // leaves room for damping over the frames run.
            UICamera.Notify(pause.transform.Find("btnResume").gameObject, "OnClick", null);
            EngineHost.RunFrames(2);
            Assert.False(G.isPaused);
            Assert.True(ball.body.velocity.x > 0.8f);
            EngineHost.RunSeconds(0.1f);
            Assert.True(ball.transform.position.x > pausedAt.x);
        }

        [Fact]
        public void ALossTurnsTheCameraTowardTheLostBall()
        {
            LoadStage(EmptyTable);
            GameEnvironment env = Object.FindObjectOfType<GameEnvironment>();
            // A ball at x = 6 lies outside the safe area. Within three frames a loss is pending
            // and the camera has started turning; after a second its y angle reaches π/2 toward
            // the ball.
            Spawn(0, 6f, 0f);
            EngineHost.RunFrames(3);
            Assert.True(Game.willDie);
            Assert.InRange(env.cameraAngle.y, 0.001f, 0.5f);
            EngineHost.RunSeconds(1f);
            Assert.Equal(Mathf.PI / 2f, env.cameraAngle.y, 2);
        }

        [Fact]
        public void EmptyCellsLieInTheSpawnRingAndAreNotHandedOutTwice()
        {
            // GetEmptyCell(3.5, 0.5) is called up to 100 times until it returns null. Every cell
            // handed out is distinct, lies in the ring from 0.5 to 3.5 in the xz plane, and once
            // the cells run out the call keeps returning null.
            CollisionGroup group = new CollisionGroup(5f, 0.1f, 16, 5);
            CollisionCell[] cells = Enumerable.Range(0, 100).Select(_ => group.GetEmptyCell(3.5f, 0.5f)).TakeWhile(c => c != null).ToArray();

            Assert.NotEmpty(cells);
            Assert.Equal(cells.Length, cells.Distinct().Count());
            Assert.All(cells, c => Assert.InRange(new Vector2(c.posR.x, c.posR.z).magnitude, 0.5f, 3.5f));
            Assert.Null(group.GetEmptyCell(3.5f, 0.5f));
        }

        [Fact]
        public void AMergedGridHandsEachCellsUnitsOnceToTheCellsItCovers()
        {
            // The expected indices fit row-major grids of 4×4 cells for size 2 and 2×2 for size 4.
            // Fine cell 3 lies in coarse cell 1, and coarse cell 1 covers back cells 2, 3, 6 and
            // 7.
            Ball ball = new GameObject("ball").AddComponent<Ball>();
            CollisionGrid fine = new CollisionGrid(8, 8, 2, 1f), same = new CollisionGrid(8, 8, 2, 1f), coarse = new CollisionGrid(8, 8, 4, 1f);
            fine.cells[3].mergedUnits.Add(ball);
            fine.MergeGrid(same);
            fine.MergeGrid(coarse);
            CollisionGrid back = new CollisionGrid(8, 8, 2, 1f);
            coarse.MergeGrid(back);

            Assert.Equal(new[] { same.cells[3] }, same.cells.Where(c => c.mergedUnits.Count > 0));
            Assert.Equal(new[] { ball }, coarse.cells[1].mergedUnits);
            Assert.Equal(new[] { back.cells[2], back.cells[3], back.cells[6], back.cells[7] }, back.cells.Where(c => c.mergedUnits.Count > 0));
        }

        [Fact]
        public void ProgressCountsTheLevelsBelowTheGoal()
        {
            // The expected values fit a sum of 2^level over 2^goal, capped at 1. Levels 1, 2, 2
            // under goal 5 give (2+4+4)/32. Three level-2 balls under goal 3 reach 12/8 and are
            // capped at 1. A level-4 ball, already past goal 3, also gives 1.
            Assert.Equal(0f, MergeUtil.CalcNextUnitLevelProgress(5, new int[0]));
            Assert.Equal((2 + 4 + 4) / 32f, MergeUtil.CalcNextUnitLevelProgress(5, new[] { 1, 2, 2 }));
            Assert.Equal(1f, MergeUtil.CalcNextUnitLevelProgress(3, new[] { 2, 2, 2 }));
            Assert.Equal(1f, MergeUtil.CalcNextUnitLevelProgress(3, new[] { 0, 4 }));
        }
    }
}
