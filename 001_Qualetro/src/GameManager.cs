/*
 * Runs one stage of play. BootstrapGame warms the prefab pool, builds the collision group and the
 * GameModel, then either restores a stage saved in PlayerPrefs or starts a fresh one with initial
 * balls, and finally queues the first waiting unit. Update counts down timed drops, moves the
 * camera and pins the waiting unit to its launch spot. FixedUpdate prunes removed units, runs
 * collisions and checks the safe area, and after a shot counts frames down to the next waiting
 * unit. Touch events aim and launch the waiting unit, while hits and merges come back through the
 * callbacks each Ball receives in SpawnBall; every step shares the `units` list.
 */
using System.Collections.Generic;
using System.Linq;
using Qualetro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives a stage of the Game scene: the bootstrap, the frame, the shot, hits and merges, pause and the clear.
/// </summary>
public sealed class GameManager : MonoBehaviour
{
	private static GameManager _instance;

	/// <summary>
	/// Caches the first GameManager found in the scene. If none exists this returns null, and the
	/// search runs again on every access until one is found.
	/// </summary>
	public static GameManager Instance => _instance != null ? _instance : (_instance = FindObjectOfType<GameManager>());

	[SerializeField]
	private GameEnvironment env;

	/// <summary>
	/// Built in BootstrapGame before the model and before any spawn, because SpawnBall marks it
	/// dirty after each new unit.
	/// </summary>
	private CollisionGroup collisions;

	/// <summary>
	/// Number of launches so far; CanSpawnGarbge and CanSpawnLucky read it, and it is saved and
	/// restored with the stage.
	/// </summary>
	private int shootCount;

	/// <summary>
	/// Fixed steps left before the next waiting unit appears; 0 means no countdown is running.
	/// OnPressEnd sets it and SpawnNextUnit clears it.
	/// </summary>
	private int shootFrames;

	/// <summary>
	/// Seconds until the next timed drop in Update; the next three fields decide what value it is
	/// reset to after each drop.
	/// </summary>
	private float spawnTime;

	private float spawnDelay;

	/// <summary>
	/// Drops still due at spawnStepDelay; it keeps going below zero once the variable delays take
	/// over.
	/// </summary>
	private int spawnLeft;

	private bool aiming;

	/// <summary>
	/// Drag accumulated in screen units since the press started on the waiting unit.
	/// </summary>
	private Vector2 aim;

	private bool cleared;

	/// <summary>
	/// The ball that reached the goal; if it leaves the safe area it is put back instead of ending
	/// the game.
	/// </summary>
	private Ball clearedUnit;

	/// <summary>
	/// Followed by the camera after a game over, even while the game is paused.
	/// </summary>
	private Ball deadUnit;

	private const string PF_SAVED_STAGE = "SAVED_STAGE";

	/// <summary>
	/// Upper bound on re-drawn positions in SpawnCommonUnit; overlap may still remain after the
	/// last try.
	/// </summary>
	private const int COMMON_UNIT_SPAWN_TRIES = 64;

	public GameModel game { get; private set; }

	public List<Ball> units { get; } = new List<Ball>();

	public int goal => env.goal;

	public bool wasPaused { get; private set; }

	/// <summary>
	/// restart deletes the saved stage first, so a restore happens only when restoreStage is set
	/// and a save is still present.
	/// </summary>
	public void BootstrapGame(bool restart, bool restoreStage)
	{
		if (Game.unitStyle == null)
		{
			Game.unitStyle = UnitStyles.Instance[PlayerData.DefaultUnit];
		}
		// Pools the common prefabs plus one ball prefab for each level from 0 to UNIT_LEVEL_MAX
		// inclusive; with a maximum of 10 that is 11 ball prefabs.
		PrefabPool.Instance.InitPool(CommonUnitStyles.Instance.prefabs.Concat(Enumerable.Range(0, Constants.UNIT_LEVEL_MAX + 1)
			.Select(level => Game.unitStyle.GetUnitPrefab(UnitType.Ball, level))).ToArray());
		collisions = new CollisionGroup(env.safeRadiusMax, GameSettings.Instance.collisionGridScale, GameSettings.Instance.collisionCellSize, GameSettings.Instance.collisionGridUpdatedTick);
		game = new GameModel(env, collisions);
		// OnDestroy removes these listeners only when game is set, and game is set just above.
		env.onStageClear.AddListener(OnStageClear);
		env.onChest.AddListener(OnChest);
		env.ResetCamera();
		env.ToggleArea(true);
		Game.willDie = false;
		if (restart)
		{
			PlayerPrefs.DeleteKey(PF_SAVED_STAGE);
		}
		if (restoreStage && PlayerPrefs.HasKey(PF_SAVED_STAGE))
		{
			RestoreStage(JsonUtility.FromJson<SavedStage>(PlayerPrefs.GetString(PF_SAVED_STAGE)));
		}
		else
		{
			DataContext.Instance.SetData(BindingDataType.SCORE_NOW, 0);
			Game.continueCount = 0;
			StartStage(env.initialGoalA);
			// Random.Range on ints excludes its upper bound, so the +1 makes initialBallLevelMax a
			// possible level.
			for (int i = 0; i < env.initialBalls; i++)
			{
				Ball ball = SpawnBall(Random.Range(env.initialBallLevelMin, env.initialBallLevelMax + 1), GetSpawnPos(), Ball.ANIM_STATE_DROP_INITIAL, env.GetMergeDelay(true));
				env.ForceRepositionInInitialSpawnArea(ball);
			}
		}
		AudioToolkitUtil.PlaySFX("se_level_start");
		env.UpdateProgress(GetLevels());
		env.StartChestTime();
		// The first timed drop comes after spawnFirstDelay and the next spawnAmount drops each
		// come spawnStepDelay apart. Because the timers are reset here, a restored stage also
		// restarts this schedule.
		spawnTime = env.spawnFirstDelay;
		spawnLeft = env.spawnAmount;
		spawnDelay = 0f;
		SpawnNextUnit();
		Game.isStarted = true;
		AnalyticHelper.ReportGameStart(Game.mode, Game.stageId);
	}

	public void StartStage(int goal)
	{
		cleared = false;
		// The stage id is the goal level itself.
		Game.stageId = goal;
		env.SetGoal(goal);
		env.ResetCombo();
		env.PlayPoleAnim(GameEnvironment.PoleAnimState.Init, () => env.PlayPoleAnim(GameEnvironment.PoleAnimState.Show));
	}

	public void StartNextStage(int goal)
	{
		StartStage(goal);
		env.UpdateProgress(GetLevels());
		env.StartChestTime();
	}

	public void GamePause()
	{
		// Records whether the game was already paused before this call; PanelPause uses it to
		// decide whether closing should resume. The stage is saved before the pause flag is set.
		wasPaused = G.isPaused;
		SaveStage();
		G.isPaused = true;
		units.ForEach(u => u.Freeze());
	}

	public void GameResume()
	{
		G.isPaused = false;
		units.ForEach(u => u.Unfreeze());
	}

	private void OnEnable()
	{
		FallThroughCatcher.Instance.onPressStart += OnPressStart;
		FallThroughCatcher.Instance.onDrag += OnDrag;
		FallThroughCatcher.Instance.onPressEnd += OnPressEnd;
	}

	private void OnDisable()
	{
		// With no catcher instance there is nothing to unsubscribe from.
		if (!FallThroughCatcher.IsExistInstance())
		{
			return;
		}
		FallThroughCatcher.Instance.onPressStart -= OnPressStart;
		FallThroughCatcher.Instance.onDrag -= OnDrag;
		FallThroughCatcher.Instance.onPressEnd -= OnPressEnd;
	}

	private void OnDestroy()
	{
		// A null game means BootstrapGame never ran, so no listeners were added.
		if (game != null)
		{
			env.onStageClear.RemoveListener(OnStageClear);
			env.onChest.RemoveListener(OnChest);
		}
	}

	private void Update()
	{
		// Runs before the pause check because GameOver pauses the game but the camera must keep
		// following the dead unit.
		if (Game.willDie && deadUnit != null)
		{
			env.UpdateCamera(deadUnit, true);
		}
		if (G.isPaused || game == null)
		{
			return;
		}
		env.UpdateChestTime();
		env.UpdateCombo();
		if ((spawnTime -= Time.deltaTime) <= 0f)
		{
			SpawnBall(Random.Range(env.initialBallLevelMin, env.initialBallLevelMax + 1), GetSpawnPos(), Ball.ANIM_STATE_DROP, 0);
			// The post-decrement compares the old count. With spawnAmount 3 the drops after the
			// first three use spawnStepDelay, and the fourth drop gets GetSpawnDelay fed with the
			// previous variable delay.
			spawnTime = (spawnLeft-- > 0) ? env.spawnStepDelay : (spawnDelay = env.GetSpawnDelay(spawnDelay));
		}
		// The effector force runs either here or in FixedUpdate, as isFixedUpdateEffector chooses,
		// and never in both.
		if (!env.isFixedUpdateEffector)
		{
			env.ApplyEffectorForce(units);
		}
		env.UpdateCamera(game.currUnit);
		if (game.currUnit != null)
		{
			// The waiting unit is kinematic, so it is placed each frame rather than moved by
			// physics.
			game.currUnit.transform.position = env.GetNextUnitSpawnPos();
		}
		if (aiming)
		{
			env.UpdateShootGuide(game.currUnit);
		}
	}

	private void FixedUpdate()
	{
		if (G.isPaused || game == null)
		{
			return;
		}
		// The null test also drops units whose GameObject is already destroyed, through Unity's
		// overloaded equality.
		units.RemoveAll(u => u == null || u.willRemove);
		game.UpdateCollisions(Time.fixedDeltaTime, units);
		if (env.isFixedUpdateEffector)
		{
			env.ApplyEffectorForce(units);
		}
		// The waiting unit and the unit just shot are exempt from the safe-area check, and only
		// the first unit found outside is handled in each step.
		Ball outside = units.Find(u => !u.onFirstSpot && u != game.shootedUnit && !env.IsInsideSafeArea(u));
		// Before the clear, a unit outside ends the game. After the clear, the cleared ball is
		// stopped and put back, and any other unit outside is destroyed.
		if (outside != null && !cleared)
		{
			GameOver(outside);
		}
		else if (outside != null && outside == clearedUnit)
		{
			outside.body.velocity = Vector3.zero;
			env.ForceRepositionInInitialSpawnArea(outside);
		}
		else if (outside != null)
		{
			outside.willRemove = true;
			Destroy(outside.gameObject);
		}
		else if (shootFrames > 0 && --shootFrames == 0)
		{
			SpawnNextUnit();
		}
	}

	private Vector3 GetSpawnPos()
	{
		CollisionCell cell = game.GetNormalUnitSpawnPos();
		// If the model gives no cell, the environment's default position is used. Otherwise the
		// position is the cell's posR plus a random XZ offset of at most unitSpawnJitterSize on
		// each axis.
		return (cell == null) ? env.GetUnitSpawnPos() : cell.posR + new Vector3(Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f)) * GameSettings.Instance.unitSpawnJitterSize;
	}

	private int[] GetLevels()
	{
		// Only live balls count toward the progress display; items, coins, chests and garbage are
		// left out.
		return units.Where(u => u.type == UnitType.Ball && !u.willRemove).Select(u => u.level).ToArray();
	}

	public Ball SpawnBall(int level, Vector3 pos, string anim, int delay, UnitType type = UnitType.Ball)
	{
		Ball ball = PrefabPool.Instance.SpawnPrefab(Game.unitStyle.GetUnitPrefab(type, level), env.transform).GetComponent<Ball>();
		ball.transform.position = pos;
		// Init hands the ball the hit and merge callbacks, so every unit spawned here reports back
		// to OnHitted and OnMerged.
		ball.Init(level, OnHitted, OnMerged, delay);
		ball.PlayAnim(anim);
		units.Add(ball);
		collisions.SetDirty();
		return ball;
	}

	private void SpawnNextUnit()
	{
		// Clears any launch countdown, so a press that skips the wait does not spawn a second unit
		// later.
		shootFrames = 0;
		if (env.CanSpawnGarbge(shootCount))
		{
			// Garbage gets a level from 0 to 2, because the upper bound 3 is excluded.
			SpawnBall(Random.Range(0, 3), GetSpawnPos(), Ball.ANIM_STATE_DROP, 0, UnitType.Garbge);
		}
		if (env.CanSpawnLucky(shootCount))
		{
			SpawnCommonUnit(UnitType.Coin);
		}
		// In item mode this method leaves item mode and returns before creating a waiting unit.
		if (game.isItemMode)
		{
			game.ExitItemMode();
			return;
		}
		Ball ball = SpawnBall(Random.Range(env.initialBallLevelMin, env.initialBallLevelMax + 1), env.GetNextUnitSpawnPos(), Ball.ANIM_STATE_SPAWN, 0);
		// onFirstSpot keeps the waiting unit out of the safe-area check and out of the save, and
		// kinematic keeps physics from moving it.
		ball.onFirstSpot = true;
		ball.body.isKinematic = true;
		game.currUnit = ball;
	}

	private void OnPressStart()
	{
		if (G.isPaused || game?.currUnit == null || !IsTouchOn(game.currUnit))
		{
			// A press away from the waiting unit skips the rest of the wait once shootDelayCancel
			// steps have passed. With shootDelayMax 30 and shootDelayCancel 10, that holds when
			// shootFrames is 20 or less.
			if (game != null && shootFrames > 0 && env.shootDelayMax - shootFrames >= env.shootDelayCancel)
			{
				SpawnNextUnit();
			}
			return;
		}
		aiming = true;
		aim = Vector2.zero;
		env.ToggleShootGuide(true, game.currUnit);
	}

	private bool IsTouchOn(Ball unit)
	{
		Vector3 center = env.cam.WorldToScreenPoint(unit.transform.position);
		Vector3 edge = env.cam.WorldToScreenPoint(unit.transform.position + env.cam.transform.rotation * Vector3.right * unit.radius);
		// The unit's screen radius is measured by projecting a point one world radius to the
		// camera's right, and the touch counts if it lies within that circle.
		return (UICamera.lastEventPosition - new Vector2(center.x, center.y)).magnitude <= (edge - center).magnitude;
	}

	private void OnDrag(Vector2 delta)
	{
		if (aiming)
		{
			aim += delta;
		}
		else
		{
			// Drags that do not start on the waiting unit rotate the camera instead of aiming.
			env.DragCamera(delta.x);
		}
	}

	private void OnPressEnd()
	{
		if (!aiming)
		{
			return;
		}
		// Aiming ends and the guide is hidden before the checks below, so a cancelled shot still
		// cleans up.
		aiming = false;
		env.ToggleShootGuide(false, game.currUnit);
		Vector3 forward = -env.GetNextUnitSpawnPos().normalized;
		Vector3 right = new Vector3(forward.z, 0f, -forward.x);
		// The pull is the opposite of the drag, as with a slingshot. If forward is (0,0,1), an aim
		// of (0,-50) gives a pull of (0,0,50) and a launch, while an aim of (0,50) gives a
		// negative dot and no shot, leaving the unit waiting.
		Vector3 pull = right * -aim.x + forward * -aim.y;
		if (Vector3.Dot(pull, forward) <= 0f || G.isPaused)
		{
			return;
		}
		Ball unit = game.currUnit;
		unit.onFirstSpot = false;
		unit.body.isKinematic = false;
		unit.body.AddForce(env.GetShootForce(pull, unit.radius), ForceMode.Impulse);
		if (game.isItemMode)
		{
			game.UseItem();
		}
		game.SetShootedUnit(unit);
		game.currUnit = null;
		shootCount++;
		// At least one step, so the next unit still comes when shootDelayMax is 0.
		shootFrames = Mathf.Max(1, env.shootDelayMax);
	}

	private void OnHitted(Ball b0, Ball b1)
	{
		// Unit types whose enum value is at most Bomb act as items. b0 is checked first, and an
		// item still on its launch spot does not trigger.
		Ball item = (b0.type <= UnitType.Bomb) ? b0 : (b1.type <= UnitType.Bomb) ? b1 : null;
		if (item != null && !item.onFirstSpot)
		{
			UseItemUnit(item, (item == b0) ? b1 : b0);
			return;
		}
		env.AddForceToHittedBalls(b0, b1);
		AudioToolkitUtil.PlaySFX("se_hit");
		Ball coin = (b0.type == UnitType.Coin) ? b0 : (b1.type == UnitType.Coin) ? b1 : null;
		if (coin != null && !coin.willRemove)
		{
			coin.willRemove = true;
			Destroy(coin.gameObject);
			env.SpawnVfxEffect(VfxEffectType.Coin, coin.transform.position);
			// A coin adds its level plus one to the coin total.
			AddData(BindingDataType.COIN, coin.level + 1);
		}
		Ball chest = (b0.type == UnitType.Chest) ? b0 : (b1.type == UnitType.Chest) ? b1 : null;
		if (chest != null && !chest.willRemove)
		{
			chest.willRemove = true;
			Destroy(chest.gameObject);
			env.SpawnVfxEffect(VfxEffectType.Chest, chest.transform.position);
			GamePause();
			VPanelCompleteBuy panel = FindObjectOfType<UINavigationController>().OpenPanel(PanelType.REWARD_CHEST) as VPanelCompleteBuy;
			// The game stays paused while the reward panel is open and resumes when it closes.
			EventDelegate.Add(panel.onClosed, GameResume);
			panel.Init(new ProductInfo { type = ProductItemType.reward, amount = 1, price = Money.NOT_AVAILABLE });
		}
	}

	private void UseItemUnit(Ball item, Ball target)
	{
		item.willRemove = true;
		Destroy(item.gameObject);
		// Unity destroys objects at the end of the frame, so the transform can still be read after
		// Destroy.
		Vector3 pos = item.transform.position;
		if (item.type == UnitType.Bomb)
		{
			env.AddEffector(env.ApplySettingToForceRepulsor(GameEnvironment.ExplosionEffectType.Bomb, env.SpawnEffector(PrefabPool.PREFAB_FORCE_REPULSOR)).SetPos(pos));
			env.SpawnVfxEffect(VfxEffectType.Bomb, pos);
			env.Shake(units, GameEnvironment.ShakeEffectType.Bomb);
		}
		else if (item.type == UnitType.LevelUp)
		{
			// The level-up replaces the target with a ball one level higher, with the same
			// position and velocity. A target that is not a plain ball, is already at the top
			// level or is already removed is left as it is, but the effect still plays.
			if (target.type == UnitType.Ball && target.level < Constants.UNIT_LEVEL_MAX && !target.willRemove)
			{
				target.willRemove = true;
				Destroy(target.gameObject);
				Ball ball = SpawnBall(target.level + 1, target.transform.position, Ball.ANIM_STATE_MERGE, env.GetMergeDelay());
				ball.body.velocity = target.body.velocity;
				CheckGoal(ball);
			}
			env.SpawnVfxEffect(VfxEffectType.LevelUp, pos);
		}
		else
		{
			// Every other item type places an attractor at the magnet merge point.
			env.AddEffector(env.SpawnEffector(PrefabPool.PREFAB_FORCE_ATTRACTOR).SetPos(env.GetMagnetMergePos()));
			env.SpawnVfxEffect(VfxEffectType.Magnet, pos);
		}
	}

	private void OnMerged(Ball a, Ball b)
	{
		a.willRemove = b.willRemove = true;
		Destroy(a.gameObject);
		Destroy(b.gameObject);
		int level = a.level + 1;
		// For parents at (0,0,0) and (2,0,0) the new ball appears at (1,0,0), and it moves with
		// their average velocity.
		Vector3 pos = (a.transform.position + b.transform.position) * 0.5f;
		Ball ball = SpawnBall(level, pos, Ball.ANIM_STATE_MERGE, env.GetMergeDelay());
		ball.body.velocity = (a.body.velocity + b.body.velocity) * 0.5f;
		env.SpawnVfxEffect(VfxEffectType.Merge, pos, level);
		AudioToolkitUtil.PlaySFX("se_merge");
		AchieveHelper.Report(DefineAchieveKeys.CAT_MERGE);
		env.IncrCombo();
		int combo = env.GetCombo();
		// Combo effects start from the second merge within the combo window.
		if (combo > 1)
		{
			env.SpawnComboTextEffect(ball.transform, combo, ball);
			env.SpawnComboEffect(ball.transform);
			env.Shake(units, GameEnvironment.ShakeEffectType.Level, combo, true);
		}
		// The score gained is read from Constants.POW_2 at the new level, and the same amount
		// drives the score effect.
		int amount = (int)Constants.POW_2[level];
		int score = AddData(BindingDataType.SCORE_NOW, amount);
		// A new best score is stored and reported as soon as the current score goes past it.
		if (score > (int)DataContext.Instance.GetData(BindingDataType.SCORE_BEST).Value)
		{
			DataContext.Instance.SetData(BindingDataType.SCORE_BEST, score);
			SocialHelper.ReportBestScore(score);
		}
		env.SpawnScoreEffect(ball.transform, amount, ball);
		CheckGoal(ball);
	}

	private void CheckGoal(Ball ball)
	{
		env.UpdateProgress(GetLevels());
		// Only the first ball to reach the goal level sets the clear; later merges can only move
		// clearedUnit.
		if (ball.level >= env.goal && !cleared)
		{
			cleared = true;
			clearedUnit = ball;
			env.PlayPoleAnim(GameEnvironment.PoleAnimState.Clear);
		}
		// the goal ball merged on during the clear: the ball it merged into is the one the clear shows
		else if (cleared && clearedUnit.willRemove)
		{
			clearedUnit = ball;
			PanelStageClearBefore panel = FindObjectOfType<PanelStageClearBefore>();
			if (panel != null)
			{
				panel.Init(env.goal, ball);
			}
		}
	}

	private static int AddData(string key, int amount)
	{
		// Reads the stored value as an int, writes back the sum and returns the new total.
		int value = (int)DataContext.Instance.GetData(key).Value + amount;
		DataContext.Instance.SetData(key, value);
		return value;
	}

	private void OnStageClear()
	{
		env.StopChestTime();
		AnalyticHelper.ReportGameClear(Game.mode, env.goal);
		// Opens the pre-clear panel with the ball that reached the goal.
		FindObjectOfType<UINavigationController>().OpenPanel<PanelStageClearBefore>().Init(env.goal, clearedUnit);
	}

	private void OnChest()
	{
		SpawnCommonUnit(UnitType.Chest);
	}

	/// <summary>
	/// A coin or chest at the model's spot, drawn again on the common units' ring while a ball overlaps it there.
	/// </summary>
	private void SpawnCommonUnit(UnitType type)
	{
		// The first position comes from the model and any retries come from the environment. The
		// loop stops at the first spot that overlaps no other unit in XZ.
		Ball unit = SpawnBall(0, game.GetCommonUnitSpawnPos(env.safeRadiusMax), Ball.ANIM_STATE_DROP, 0, type);
		for (int i = 0; i < COMMON_UNIT_SPAWN_TRIES && units.Exists(u => u != unit && CollisionGrid.IntersectCircleCircle(u.x, u.z, u.radius, unit.x, unit.z, unit.radius)); i++)
		{
			unit.transform.position = env.GetCommonUnitSpawnPos(env.safeRadiusMax);
		}
	}

	private void GameOver(Ball unit)
	{
		// willDie is set before GamePause so SaveStage skips saving. The save is then deleted, so
		// a lost stage cannot be restored.
		Game.willDie = true;
		deadUnit = unit;
		game.ExitItemMode();
		env.ToggleArea(false);
		env.UpdateCamera(unit, true);
		env.StopChestTime();
		GamePause();
		PlayerPrefs.DeleteKey(PF_SAVED_STAGE);
		AnalyticHelper.ReportGameFail(Game.mode, env.goal);
		FindObjectOfType<UINavigationController>().OpenPanel<PanelGameOver>();
	}

	/// <summary>
	/// Plays on after a game over: the balls outside the safe area are cleared, the others drawn into the initial spawn area and stopped.
	/// </summary>
	public void ContinueGame()
	{
		Game.continueCount++;
		Game.willDie = false;
		units.FindAll(u => !u.onFirstSpot && !env.IsInsideSafeArea(u)).ForEach(u =>
		{
			u.willRemove = true;
			Destroy(u.gameObject);
		});
		// Removed at once, so the repositioning and stopping below only reach the survivors.
		units.RemoveAll(u => u.willRemove);
		units.FindAll(u => !u.onFirstSpot).ForEach(env.ForceRepositionInInitialSpawnArea);
		env.ToggleArea(true);
		env.StartChestTime();
		GameResume();
		// Velocities are cleared after resuming, so every unit starts again at rest.
		units.ForEach(u => u.body.velocity = u.body.angularVelocity = Vector3.zero);
	}

	public void RetryGame()
	{
		G.isPaused = false;
		// The save is dropped before the reload, so the new scene starts a fresh stage.
		PlayerPrefs.DeleteKey(PF_SAVED_STAGE);
		SceneManager.LoadScene(SceneType.GAME);
	}

	/// <summary>
	/// Keeps the stage (the table's state, the score and every unit but the one waiting to be shot) for BootstrapGame; a cleared stage comes back as the next one.
	/// </summary>
	public void SaveStage()
	{
		// Nothing is saved before BootstrapGame or after a game over.
		if (game == null || Game.willDie)
		{
			return;
		}
		SavedStage stage = new SavedStage { cleared = cleared, score = (int)DataContext.Instance.GetData(BindingDataType.SCORE_NOW).Value, shootCount = shootCount, continueCount = Game.continueCount, env = env.GetSerializedData() };
		units.FindAll(u => !u.onFirstSpot && !u.willRemove).ForEach(u => stage.units.Add(new SavedUnit { type = u.type, level = u.level, position = u.transform.position, velocity = u.body.velocity }));
		PlayerPrefs.SetString(PF_SAVED_STAGE, JsonUtility.ToJson(stage));
		// Writes the prefs to storage at once rather than waiting for Unity to do it.
		PlayerPrefs.Save();
	}

	private void RestoreStage(SavedStage stage)
	{
		DataContext.Instance.SetData(BindingDataType.SCORE_NOW, stage.score);
		shootCount = stage.shootCount;
		Game.continueCount = stage.continueCount;
		// The environment data is restored first so env.goal holds the saved goal; a stage that
		// was already cleared resumes at goal + 1.
		env.SetSerializedData(stage.env, true);
		StartStage(stage.cleared ? env.goal + 1 : env.goal);
		// Saved units come back idle, with no merge delay and their saved velocity.
		stage.units.ForEach(u => SpawnBall(u.level, u.position, Ball.ANIM_STATE_IDLE, 0, u.type).body.velocity = u.velocity);
	}

	[System.Serializable]
	private class SavedStage
	{
		public bool cleared;
		public int score;
		public int shootCount;
		public int continueCount;
		public string env;
		public List<SavedUnit> units = new List<SavedUnit>();
	}

	[System.Serializable]
	private class SavedUnit
	{
		public UnitType type;
		public int level;
		public Vector3 position;
		public Vector3 velocity;
	}
}
