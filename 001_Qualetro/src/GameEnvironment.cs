/*
 * Holds the inspector-tuned settings and shared runtime state for a ball-merge play field: camera
 * orbit angle, current goal level, combo and chest timers, live force effectors and spawned
 * particle effects. Other code reads settings through the getters, asks for spawn positions on
 * rings around the origin, and calls ApplyEffectorForce and AddForceToHittedBalls to push balls.
 * UpdateCamera, UpdateChestTime and UpdateCombo are meant to be called repeatedly, because each
 * call only advances smoothing or a countdown by one step. Awake creates the relays and lists that
 * most methods use, so it must have run first. GetSerializedData and SetSerializedData save and
 * restore the goal, camera target, timers and live effectors as JSON.
 */
using System.Collections.Generic;

#region


using DG.Tweening;

using UnityEngine;

using Debug = UnityEngine.Debug;

#endregion

public sealed class GameEnvironment : MonoBehaviour
{
	public Transform canvas
	{
		get
		{
			return widCanvas;
		}
	}

	public bool isFixedUpdateEffector
	{
		get;
		private set;
	}

	/// <summary>
	/// RAD1 is one degree in radians, so dividing a radian angle by it gives degrees for
	/// Quaternion.Euler; for example PI/2 divided by RAD1 is 90.
	/// </summary>
	const float RAD360 = Mathf.PI * 2f;
	const float RAD90 = Mathf.PI / 2f;
	const float RAD1 = Mathf.PI / 180f;

	public float removeUnitAmount
	{
		get
		{
			return this._removeUnitAmount;
		}
	}

	/// <summary>
	/// Angles are in radians; only ResetCamera writes cameraAngleC here, setting it to zero.
	/// </summary>
	public Vector3 cameraAngle
	{
		get
		{
			return new Vector3(0, this.cameraAngleR, this.cameraAngleC);
		}
	}

	public float safeRadiusMax
	{
		get
		{
			return safeRadius;
		}
	} // get, safeRadiusMax

	public float unitSpawnRadiusMin
	{
		get
		{
			return unitSpawnRadius.min;
		}
	} // get, unitSpawnRadiusMin

	public float unitSpawnRadiusMax
	{
		get
		{
			return unitSpawnRadius.max;
		}
	} // get, unitSpawnRadiusMax

	public float commonUnitSpawnRadiusMin
	{
		get
		{
			return commonUnitSpawnRadius.min;
		}
	} // get, commonUnitSpawnRadiusMin

	public float commonUnitSpawnRadiusMax
	{
		get
		{
			return commonUnitSpawnRadius.max;
		}
	} // get, commonUnitSpawnRadiusMax

	public int initialBalls
	{
		get
		{
			return _initialBalls;
		}
	} // get, initialBalls

	public int initialGoalA
	{
		get
		{
			return _initialGoalA;
		}
	} // get, initialGoalA

	public int initialGoalB
	{
		get
		{
			return _initialGoalB;
		}
	} // get, initialGoalB

	public int condGoalIncrBallLevel
	{
		get
		{
			return _condGoalIncrBallLevel;
		}
	} // get, condGoalIncrBallLevel

	public int blockLevelMinDecr
	{
		get
		{
			return _blockLevelMinDecr;
		}
	} // get, blockLevelMinDecr

	public int initialBallLevelMin
	{
		get
		{
			return _initialBallLevelMin;
		}
	} // get, initialBallLevelMin

	public int initialBallLevelMax
	{
		get
		{
			return _initialBallLevelMax;
		}
	} // get, initialBallLevelMax

	public bool useCustomMass
	{
		get
		{
			return _useCustomMass;
		}
	} // get, useCustomMass

	/// <summary>
	/// Garbge units look up customGarbgeMass by index and every other type looks up customBallMass
	/// by level, so each array must be long enough for the values passed in.
	/// </summary>
	public float GetCustomMass(UnitType type, int level, int index)
	{
		return (type == UnitType.Garbge) ? customGarbgeMass[index] : customBallMass[level];
	} // method, GetCustomMass

	public Qualetro.Relays.IRelayLink onStageClear
	{
		get
		{
			return _onStageClear.link;
		}
	} // get, onStageClear

	public Qualetro.Relays.IRelayLink<int> onCombo
	{
		get
		{
			return _onCombo.link;
		}
	} // get, onCombo

	public Qualetro.Relays.IRelayLink onChest
	{
		get
		{
			return _onChest.link;
		}
	} // get, onChest

	/// <summary>
	/// Dead effectors are pruned first so that only live ones are saved; each entry keeps the
	/// effector type, its world position and the effector's own serialized string.
	/// </summary>
	public string GetSerializedData()
	{
		SerializedData data = new SerializedData { goal = goal, cameraAngleT = cameraAngleT, chestTime = chestTime, comboCount = comboCount, comboRemainTime = comboRemainTime };
		forceEffectors.RemoveAll(e => !e.IsLive());
		forceEffectors.ForEach(e => data.effectors.Add(new SerializedEffector { type = e.effectorType, pos = e.transform.position, data = e.GetSerializedData() }));
		return JsonUtility.ToJson(data);
	} // method, GetSerializedData

	/// <summary>
	/// Both the current and target camera angles take the saved target, so the camera does not ease
	/// in from the old angle. When restoring effectors, the existing ones are released first; a
	/// saved type equal to the attractor type spawns an attractor, and any other type spawns a
	/// repulsor.
	/// </summary>
	public void SetSerializedData(string data, bool restoreForceEffector)
	{
		SerializedData saved = JsonUtility.FromJson<SerializedData>(data);
		SetGoal(saved.goal);
		cameraAngleR = cameraAngleT = saved.cameraAngleT;
		chestTime = saved.chestTime;
		comboCount = saved.comboCount;
		comboRemainTime = saved.comboRemainTime;
		if (restoreForceEffector)
		{
			ResetForceEffectors();
			foreach (SerializedEffector e in saved.effectors)
			{
				string prefab = (e.type == ForceAttractor.TYPE_FORCE_ATTRACTOR) ? PrefabPool.PREFAB_FORCE_ATTRACTOR : PrefabPool.PREFAB_FORCE_REPULSOR;
				ForceEffector effector = SpawnEffector(prefab);
				effector.SetSerializedData(e.data);
				AddEffector(effector.SetPos(e.pos));
			}
		}
	} // method, SetSerializedData

	/// <summary>
	/// If cameraRoot has no Camera child, cameraRoot itself is moved as the camera body. The root
	/// position is cached so ResetCamera and shakes can return to it, and the body's local height
	/// is kept for UpdateCamera.
	/// </summary>
	void Awake()
	{
		_onStageClear = new Qualetro.Relays.Relay();
		_onCombo = new Qualetro.Relays.Relay<int>();
		_onChest = new Qualetro.Relays.Relay();
		forceEffectors = new List<ForceEffector>();
		vfxList = new List<VfxParticleBase>();
		cam = cameraRoot.GetComponentInChildren<Camera>();
		camBody = cam != null ? cam.transform : cameraRoot;
		cameraRootPos = cameraRoot.position;
		cameraY = camBody.localPosition.y;
		isFixedUpdateEffector = effectorUpdateMode == EffectorUpdateMode.FixedUpdate;
	} // method, Awake

	public float spawnFirstDelay
	{
		get
		{
			return _spawnFirstDelay;
		}
	} // get, spawnFirstDelay

	public float spawnStepDelay
	{
		get
		{
			return _spawnStepDelay;
		}
	} // get, spawnStepDelay

	public int spawnAmount
	{
		get
		{
			return _spawnAmount;
		}
	} // get, spawnAmount

	/// <summary>
	/// A last value of exactly 0 means the first spawn and returns spawnDelayBase; otherwise
	/// spawnDelayIncr is added to last and the result is kept no lower than spawnDelayMin.
	/// </summary>
	public float GetSpawnDelay(float last = 0f)
	{
		return (last == 0f) ? spawnDelayBase : Mathf.Max(spawnDelayMin, last + spawnDelayIncr);
	} // method, GetSpawnDelay

	/// <summary>
	/// Measures distance from the origin on the XZ plane only, with the boundary counted as inside,
	/// passes the result to unit.SetInside and returns what that call returns.
	/// </summary>
	public bool IsInsideSafeArea(Ball unit)
	{
		return unit.SetInside(new Vector2(unit.x, unit.z).magnitude <= safeRadius);
	} // method, IsInsideSafeArea

	/// <summary>
	/// A unit farther than r from the origin is moved along its radius onto the circle, keeping its
	/// height; for example with r = 2, position (3, y, 4) has d = 5 and becomes (1.2, y, 1.6).
	/// </summary>
	public void ForceRepositionInInitialSpawnArea(Ball unit)
	{
		Vector3 p = unit.transform.position;
		float r = initialSpawnRadius * initialSpawnRadiusScale;
		float d = new Vector2(p.x, p.z).magnitude;
		if (d > r)
		{
			unit.transform.position = new Vector3(p.x * r / d, p.y, p.z * r / d);
		}
	} // method, ForceRepositionInInitialSpawnArea

	/// <summary>
	/// The angle and the radius are each drawn uniformly on the ring, so points fall more densely
	/// toward the inner edge than an area-uniform draw would place them.
	/// </summary>
	public Vector3 GetUnitSpawnPos()
	{
		float a = Random.Range(0f, RAD360);
		float r = Random.Range(unitSpawnRadius.min, unitSpawnRadius.max);
		Vector3 temp = new Vector3(Mathf.Cos(a) * r, 0f, Mathf.Sin(a) * r);

		return temp;
	} // method, GetUnitSpawnPos

	/// <summary>
	/// The radius is capped at maxDistance, then the angle is snapped to slots spaced about
	/// commonUnitSpawnSpan apart along the circle. The slot count is floor(2πr / span), at least 1,
	/// and the integer Random.Range excludes its upper bound. For example, r = 5 and span = 1 give
	/// 31 slots and angles k × 0.2 radians; when r is below span the divisor becomes span, so the
	/// angle is k radians.
	/// </summary>
	public Vector3 GetCommonUnitSpawnPos(float maxDistance)
	{
		float r = Mathf.Min(Random.Range(commonUnitSpawnRadius.min, commonUnitSpawnRadius.max), maxDistance);
		float a = Random.Range(0, Mathf.Max(1, (int)(RAD360 * r / commonUnitSpawnSpan))) * commonUnitSpawnSpan / Mathf.Max(r, commonUnitSpawnSpan);
		Vector3 temp = new Vector3(Mathf.Cos(a) * r, 0f, Mathf.Sin(a) * r);

		return temp;
	} // method, GetCommonUnitSpawnPos

	/// <summary>
	/// Points opposite the camera root's forward direction (sin a, 0, cos a), which is the side
	/// where UpdateCamera places the camera body; at angle 0 the result is (0, 0, -shootRadius).
	/// </summary>
	public Vector3 GetNextUnitSpawnPos()
	{
		Vector3 temp = new Vector3(-Mathf.Sin(cameraAngleR), 0f, -Mathf.Cos(cameraAngleR)) * shootRadius;

		return temp;
	} // method, GetNextUnitSpawnPos

	public Vector3 GetMagnetMergePos()
	{
		float a = Random.Range(0f, RAD360);
		float r = Random.Range(magnetMergeRadius.min, magnetMergeRadius.max);
		Vector3 temp = new Vector3(Mathf.Cos(a) * r, 0f, Mathf.Sin(a) * r);

		return temp;
	} // method, GetMagnetMergePos

	/// <summary>
	/// Passes only on positive shot counts that are multiples of garbgeTurn, and then only with
	/// chance garbgeProb; garbgeTurn must be nonzero, because integer modulo by zero throws.
	/// </summary>
	public bool CanSpawnGarbge(int shootCount)
	{
		return shootCount > 0 && shootCount % garbgeTurn == 0 && Random.value < garbgeProb;
	} // method, CanSpawnGarbge

	public bool CanSpawnLucky(int shootCount)
	{
		return shootCount >= _condLuckyShootCount && Random.value < _condLuckyProb;
	} // method, CanSpawnLucky

	/// <summary>
	/// goal indexes Constants.UNITS, so it must be a valid unit level; both materials are loaded
	/// from Resources by the paths stored for that level.
	/// </summary>
	public void SetGoal(int goal)
	{
		this.goal = goal;
		goalFlag.sharedMaterial = Resources.Load<Material>(Constants.UNITS[goal].blockMaterial);
		goalNum.sharedMaterial = Resources.Load<Material>(Constants.UNITS[goal].numberMaterial);
	} // method, SetGoal

	/// <summary>
	/// A progress value of 0 or less shows progressZero, and anything else is raised to at least
	/// progressMin. DOKill stops any running tween on the bar so the new scale tween does not
	/// compete with an older one; only the x scale changes.
	/// </summary>
	public void UpdateProgress(int[] units, int offset = 0)
	{
		float p = MergeUtil.CalcNextUnitLevelProgress(goal + offset, units);
		p = (p <= 0f) ? progressZero : Mathf.Max(progressMin, p);
		widProgress.DOKill();
		tweenProgress = DOTween.Sequence().Append(widProgress.DOScale(new Vector3(p, 1f, 1f), tweenProgressDuration).SetEase(tweenProgressEase));
	} // method, UpdateProgress

	/// <summary>
	/// For Clear, onStageClear is dispatched as soon as the animation starts, not when onFinished
	/// runs.
	/// </summary>
	public void PlayPoleAnim(PoleAnimState state, System.Action onFinished = null)
	{
		switch (state)
		{
			case PoleAnimState.Hide:
				animClearStage.Play(stateFlagHide, onFinished);
				break;
			case PoleAnimState.Show:
				animClearStage.Play(stateFlagShow, onFinished);
				break;
			case PoleAnimState.Init:
				animClearStage.Play(stateClearStageInit, onFinished);
				break;
			case PoleAnimState.Clear:
				animClearStage.Play(stateClearStageShow, onFinished);
				_onStageClear.Dispatch();
				break;
		}
	} // method, PlayPoleAnim

	/// <summary>
	/// Restores the root position that shakes may have moved, then calls UpdateCamera with null to
	/// apply the zero angle at once; null is accepted only because isDead is false.
	/// </summary>
	public void ResetCamera()
	{
		cameraAngleR = cameraAngleT = cameraAngleC = 0f;
		deadCameraRotateScale = deadCameraRotateScaleMin;
		cameraRoot.position = cameraRootPos;
		UpdateCamera(null);
	} // method, ResetCamera

	/// <summary>
	/// Moves only the target angle; the camera turns toward it over later UpdateCamera calls.
	/// </summary>
	public void DragCamera(float delta)
	{
		cameraAngleT += delta * cameraRotateAmount;
	} // method, DragCamera

	/// <summary>
	/// Each call moves the current angle a fraction factor of the way toward the target, so the
	/// camera keeps easing only while this is called. With isDead, the unit must be non-null; the
	/// target becomes the unit's bearing, wrapped into [-π, π) around the current angle so the
	/// camera turns the short way. For example, current 0.1 and bearing 6.2 give a wrapped
	/// difference of -0.18 and a target of -0.08. Each dead call also raises the turn scale by
	/// deadCameraRotateScaleAdd, up to the maximum.
	/// </summary>
	public void UpdateCamera(Ball unit, bool isDead = false)
	{
		float factor = cameraRotateFactor;
		if (isDead)
		{
			Vector3 pos = unit.transform.position;
			cameraAngleT = cameraAngleR + Mathf.Repeat(Mathf.Atan2(pos.x, pos.z) - cameraAngleR + Mathf.PI, RAD360) - Mathf.PI;
			factor *= deadCameraRotateScale;
			deadCameraRotateScale = Mathf.Min(deadCameraRotateScale + deadCameraRotateScaleAdd, deadCameraRotateScaleMax);
		}
		cameraAngleR += (cameraAngleT - cameraAngleR) * factor;
		cameraRoot.rotation = Quaternion.Euler(0f, cameraAngleR / RAD1, 0f);
		// The body sits behind the root on its local -z axis; it is positioned before LookRotation
		// so the aim uses the new world position.
		camBody.localPosition = new Vector3(0f, cameraY, -cameraRotationRadius);
		camBody.rotation = Quaternion.LookRotation(cameraLookAt.position - camBody.position);
		// The goal flag follows the camera yaw, plus a fixed offset in degrees.
		goalFlagRoot.rotation = Quaternion.Euler(0f, cameraAngleR / RAD1 + goalFlagRotationOffsetY, 0f);
	} // method, UpdateCamera

	public void ToggleArea(bool isSafe)
	{
		widSafeArea.gameObject.SetActive(isSafe);
		widDeadArea.gameObject.SetActive(!isSafe);
	} // method, ToggleArea

	/// <summary>
	/// The guide counts as enabled only with a non-null unit, so UpdateShootGuide can return early
	/// instead of reading a null unit; the current size is reset to the configured size on every
	/// toggle.
	/// </summary>
	public void ToggleShootGuide(bool enabled, Ball unit)
	{
		shootGuideEnabled = enabled && unit != null;
		widShootGuide.gameObject.SetActive(shootGuideEnabled);
		shootGuideSizeCurr = shootGuideSize;
		UpdateShootGuide(unit);
	} // method, ToggleShootGuide

	/// <summary>
	/// The guide follows the unit, faces the camera yaw, and has its width scaled by unit.size.
	/// </summary>
	public void UpdateShootGuide(Ball unit)
	{
		if (!shootGuideEnabled)
		{
			return;
		}
		widShootGuide.position = unit.transform.position;
		widShootGuide.rotation = Quaternion.Euler(0f, cameraAngleR / RAD1, 0f);
		widShootGuide.localScale = new Vector3(shootGuideSizeCurr.x * unit.size, 1f, shootGuideSizeCurr.y);
	} // method, UpdateShootGuide

	/// <summary>
	/// Null entries are skipped when releasing, then the whole list is cleared.
	/// </summary>
	public void ResetForceEffectors()
	{
		forceEffectors.FindAll(e => e != null).ForEach(e => e.Release());
		forceEffectors.Clear();
	} // method, ResetForceEffectors

	/// <summary>
	/// The spawned effector has no effect on balls until it is passed to AddEffector.
	/// </summary>
	public ForceEffector SpawnEffector(string prefab)
	{
		return PrefabPool.Instance.SpawnPrefab(prefab, transform).GetComponent<ForceEffector>();
	}

	public void AddEffector(ForceEffector effector)
	{
		forceEffectors.Add(effector);
	} // method, AddEffector

	/// <summary>
	/// Dead effectors are pruned before use. Units that are null, marked willRemove or onFirstSpot
	/// get no force. Scale is mass raised to effectorForceScaleExponent, times
	/// effectorForceScaleOutside outside the safe area; for example mass 4, exponent 0.5 and
	/// outside factor 0.5 give 1. The safe-area check also updates each unit's inside flag. In
	/// Closest mode, ties in squared distance keep the earlier effector.
	/// </summary>
	public void ApplyEffectorForce(List<Ball> units, bool isInitialState = false)
	{
		forceEffectors.RemoveAll(e => !e.IsLive());
		if (forceEffectors.Count == 0)
		{
			return;
		}
		foreach (Ball unit in units)
		{
			if (unit == null || unit.willRemove || unit.onFirstSpot)
			{
				continue;
			}
			float scale = Mathf.Pow(unit.body.mass, effectorForceScaleExponent) * (IsInsideSafeArea(unit) ? 1f : effectorForceScaleOutside);
			if (effectorApplyMode == EffectorApplyMode.All)
			{
				forceEffectors.ForEach(e => ApplyEffectorForce(e, unit, scale, effectorForceMin));
			}
			else
			{
				ForceEffector closest = forceEffectors[0];
				forceEffectors.ForEach(e => closest = ((e.transform.position - unit.transform.position).sqrMagnitude < (closest.transform.position - unit.transform.position).sqrMagnitude) ? e : closest);
				ApplyEffectorForce(closest, unit, scale, effectorForceMin);
			}
		}
	} // method, ApplyEffectorForce

	void ApplyEffectorForce(ForceEffector effector, Ball unit, float scale = 1f, float min = 0f)
	{
		effector.Apply(unit.transform, unit.body, scale, min);
	} // method, ApplyEffectorForce

	/// <summary>
	/// n is the horizontal unit direction from b0 to b1, falling back to +x when both balls share a
	/// position, which avoids normalizing a zero vector. v is the closing speed along n, times
	/// velocityScale, and is forced to 0 in the initial state. b1 is pushed along n and b0 along
	/// -n, each by a velocity change and an impulse, and each push is at least its configured
	/// minimum, even when the balls are separating and v is negative.
	/// </summary>
	public void AddForceToHittedBalls(Ball b0, Ball b1, bool isInitialState = false)
	{
		Vector3 n = b1.transform.position - b0.transform.position;
		n.y = 0f;
		n = (n.sqrMagnitude > 0f) ? n.normalized : Vector3.right;
		float v = isInitialState ? 0f : Vector3.Dot(b0.body.velocity - b1.body.velocity, n) * velocityScale;
		b1.body.AddForce(n * Mathf.Max(hitVelocityMin, v * hitVelocityScale), ForceMode.VelocityChange);
		b1.body.AddForce(n * Mathf.Max(hitForceMin, v * hitForceScale), ForceMode.Impulse);
		b0.body.AddForce(-n * Mathf.Max(hitVelocityMin, v * hitVelocityDownScale), ForceMode.VelocityChange);
		b0.body.AddForce(-n * Mathf.Max(hitForceMin, v * hitForceDownScale), ForceMode.Impulse);
	} // method, AddForceToHittedBalls

	#region ========== Shoot ==========

	/// <summary>
	/// Keeps the direction and maps the length through a power curve; for example shootForce 10,
	/// length 4, exponent 0.5 and radius 1 give 20. A zero vector stays zero.
	/// </summary>
	public Vector3 GetShootForce(Vector3 force, float radius)
	{
		Vector3 temp = force.normalized * (shootForce * Mathf.Pow(force.magnitude, shootForceExponent) * radius);

		return temp;
	} // method, GetShootForce

	public int shootDelayMax
	{
		get
		{
			int shootDelayMax_temp;
			
			shootDelayMax_temp = _shootDelayMax;

			return shootDelayMax_temp;
		}
	} // get, shootDelayMax

	public int shootDelayCancel
	{
		get
		{
			int shootDelayCancel_temp;
			
			shootDelayCancel_temp = _shootDelayCancel;

			return shootDelayCancel_temp;
		}
	} // get, shootDelayCancel

	public int GetMergeDelay(bool isInitial = false)
	{
		return isInitial ? initialMergeDelayMax : mergeDelayMax;
	} // method, GetMergeDelay

	#endregion

	/// <summary>
	/// Bomb uses explosionBomb; otherwise the level is clamped into explosionDummy, so levels past
	/// the end use the last entry. The result is whatever ExplosionEffect.Setup returns.
	/// </summary>
	public ForceEffector ApplySettingToForceRepulsor(ExplosionEffectType type, ForceEffector forceRepulsor, int level = 1)
	{
		return ((type == ExplosionEffectType.Bomb) ? explosionBomb : explosionDummy[Mathf.Clamp(level, 0, explosionDummy.Length - 1)]).Setup(forceRepulsor);
	} // method, ApplySettingToForceRepulsor

	#region ========== UpdateChestTime ==========

	/// <summary>
	/// Does not restart a timer that is already running unless forceRestart is set.
	/// </summary>
	public void StartChestTime(bool forceRestart = false)
	{
		if (forceRestart || chestTime <= 0f)
		{
			chestTime = chestDuration;
		}
	} // method, StartChestTime

	public void StopChestTime()
	{
		chestTime = 0f;
	} // method, StopChestTime

	/// <summary>
	/// The short-circuit means the countdown only runs while chestTime is positive. On reaching
	/// zero it rearms with chestDurationNext, so it keeps cycling until StopChestTime, and fires
	/// onChest with chance chestProb each cycle.
	/// </summary>
	public void UpdateChestTime()
	{
		if (chestTime > 0f && (chestTime -= Time.deltaTime) <= 0f)
		{
			chestTime = chestDurationNext;
			if (Random.value < chestProb)
			{
				_onChest.Dispatch();
			}
		}
	} // method, UpdateChestTime

	#endregion

	#region ========== UpdateCombo ==========

	public void ResetCombo()
	{
		comboCount = 0;
		comboRemainTime = 0f;
	} // method, ResetCombo

	public int GetCombo()
	{
		return comboCount;
	} // method, GetCombo

	/// <summary>
	/// Each increment reopens the combo window to comboDelay seconds and sends the new count to
	/// listeners.
	/// </summary>
	public void IncrCombo()
	{
		comboCount++;
		comboRemainTime = comboDelay;
		_onCombo.Dispatch(comboCount);
	} // method, IncrCombo

	/// <summary>
	/// The window counts down only while a combo is active; on expiry the count drops to 0 without
	/// any dispatch.
	/// </summary>
	public void UpdateCombo()
	{
		if (comboCount > 0 && (comboRemainTime -= Time.deltaTime) <= 0f)
		{
			ResetCombo();
		}
	} // method, UpdateCombo

	public void SpawnScoreEffect(Transform pivotMessage, int amount, Ball unit)
	{
		SpawnMessage(PrefabPool.PREFAB_VFX_UI_SCORE_PLUS, pivotMessage).GetComponent<VfxUIScorePlus>().Init(amount);
	} // method, SpawnScoreEffect

	public void SpawnComboTextEffect(Transform pivotMessage, int amount, Ball unit)
	{
		SpawnMessage(PrefabPool.PREFAB_VFX_UI_COMBO_PLUS, pivotMessage).GetComponent<VfxUIScorePlus>().Init(amount);
	} // method, SpawnComboTextEffect

	public void SpawnComboEffect(Transform pivotMessage)
	{
		SpawnMessage(PrefabPool.PREFAB_VFX_UI_COMBO_SHOW, pivotMessage).GetComponent<VfxUIComboShow>().Init();
	} // method, SpawnComboEffect

	/// <summary>
	/// The message is taken from the pool under the UI canvas and placed at the pivot's world
	/// position.
	/// </summary>
	GameObject SpawnMessage(string prefab, Transform pivotMessage)
	{
		GameObject message = PrefabPool.Instance.SpawnPrefab(prefab, canvas);
		message.transform.position = pivotMessage.position;
		return message;
	} // method, SpawnMessage

	#endregion

	#region ========== (Vfx) ==========

	/// <summary>
	/// Releases every tracked non-null effect with false, then empties the list.
	/// </summary>
	public void ClearVfx()
	{
		vfxList.FindAll(v => v != null).ForEach(v => v.Release(false));
		vfxList.Clear();
	} // method, ClearVfx

	public void RemoveVfx(VfxParticleBase vfx)
	{
		vfxList.Remove(vfx);
	} // method, RemoveVfx

	/// <summary>
	/// The enum value indexes VFX_PREFABS, so the enum order must match the array. Size is 1 +
	/// level × 3 / (UNIT_LEVEL_MAX + 1) in integer math, clamped to 1..3; for example, if
	/// UNIT_LEVEL_MAX were 11, levels 0–3 give 1, 4–7 give 2 and 8–11 give 3.
	/// </summary>
	public VfxParticleBase SpawnVfxEffect(VfxEffectType type, Vector3 pos, int level = 0, System.Action onFinished = null)
	{
		VfxParticleBase vfx = PrefabPool.Instance.SpawnPrefab(VFX_PREFABS[(int)type], transform).GetComponent<VfxParticleBase>();
		vfx.Init(this).SetPos(pos).SetSize(Mathf.Clamp(1 + level * 3 / (Constants.UNIT_LEVEL_MAX + 1), 1, 3)).SetOnFinished(onFinished).DestroyAfter();
		vfxList.Add(vfx);
		return vfx;
	} // method, SpawnVfxEffect

	#endregion

	#region ========== Shake ==========

	/// <summary>
	/// The delayed path keeps a reference to the units list and reads it only when the call fires
	/// after shakeDelay.
	/// </summary>
	public void Shake(List<Ball> units, ShakeEffectType type, int level = 1, bool useDelay = false)
	{
		if (!useDelay)
		{
			_Shake(units, type, level);
			return;
		}
		delayShake = DOVirtual.DelayedCall(shakeDelay, () => _Shake(units, type, level));
	} // method, Shake

	/// <summary>
	/// Any type other than Hand, Skill or Bomb uses shakeCombo, indexed by the clamped level, and
	/// nothing shakes when that array is empty.
	/// </summary>
	void _Shake(List<Ball> units, ShakeEffectType type, int level)
	{
		ShakeEffect shake = (type == ShakeEffectType.Hand) ? shakeHand : (type == ShakeEffectType.Skill) ? shakeSkill : (type == ShakeEffectType.Bomb) ? shakeBomb
			: (shakeCombo.Length > 0) ? shakeCombo[Mathf.Clamp(level, 0, shakeCombo.Length - 1)] : null;
		if (shake != null)
		{
			shake.Shake(units, cameraRoot, cameraRootPos);
		}
	} // method, _Shake

	#endregion

	#region Sub-Class

	/// <summary>
	/// Awake turns this into isFixedUpdateEffector.
	/// </summary>
	public enum EffectorUpdateMode
	{
		Update,
		FixedUpdate
	}

	public enum EffectorApplyMode
	{
		Closest,
		All
	}

	public enum PoleAnimState
	{
		Hide,
		Show,
		Init,
		Clear
	}

	public enum ShakeEffectType
	{
		Hand,
		Skill,
		Bomb,
		Level
	}

	public enum ExplosionEffectType
	{
		Bomb,
		Level
	}

	/// <summary>
	/// JsonUtility uses these field names as JSON keys, so renaming a field stops older saved
	/// strings from restoring it.
	/// </summary>
	[System.Serializable]
	class SerializedData
	{
		public int goal;
		public float cameraAngleT;
		public float chestTime;
		public int comboCount;
		public float comboRemainTime;
		public List<SerializedEffector> effectors = new List<SerializedEffector>();
	}

	[System.Serializable]
	class SerializedEffector
	{
		public string type;
		public Vector3 pos;
		public string data;
	}

	#endregion

	#region ========== Editor ==========

	[Header("Radius")]
	[Space]
	[SerializeField] float safeRadius;
	[Space]
	[SerializeField] Qualetro.FloatRange unitSpawnRadius;
	[SerializeField] Qualetro.FloatRange commonUnitSpawnRadius;
	/// <summary>
	/// Arc length between neighbouring spawn slots in GetCommonUnitSpawnPos.
	/// </summary>
	[SerializeField] float commonUnitSpawnSpan;
	[SerializeField] Qualetro.FloatRange magnetMergeRadius;
	[Space]
	[SerializeField] float shootRadius;
	[Space]
	[SerializeField] float initialSpawnRadius;
	[SerializeField] float initialSpawnRadiusScale;

	[Header("Camera")]
	[Space]
	[SerializeField] Transform cameraRoot;
	[Space]
	[SerializeField] Transform cameraLookAt;
	[Space]
	[SerializeField] float cameraRotationRadius;
	[Space]
	[SerializeField] float cameraRotateAmount;
	/// <summary>
	/// Fraction of the remaining angle covered per UpdateCamera call; 1 snaps straight to the
	/// target.
	/// </summary>
	[SerializeField] float cameraRotateFactor;

	[Header("Widget (NGUI)")]
	[Space]
	[SerializeField] Transform widCanvas;
	[Space]
	[SerializeField] Transform widSafeArea;
	[SerializeField] Transform widDeadArea;

	[Header("Effector")]
	[Space]
	[SerializeField] EffectorUpdateMode effectorUpdateMode;
	[SerializeField] EffectorApplyMode effectorApplyMode;
	[SerializeField] float effectorForceScaleExponent;
	[SerializeField] float effectorForceUpScale;
	[SerializeField] float effectorForceScaleOutside;
	[SerializeField] float effectorForceMin;

	[Header("Mass")]
	[Space]
	[SerializeField] int _initialBalls;

	[Space]
	[SerializeField] int _initialGoalA;
	[SerializeField] int _initialGoalB;
	[SerializeField] int _condGoalIncrBallLevel;
	[SerializeField] int _blockLevelMinDecr;

	[Space]
	[SerializeField] int _initialBallLevelMin;
	[SerializeField] int _initialBallLevelMax;

	[Space]
	[SerializeField] int _condLuckyShootCount;
	[SerializeField] float _condLuckyProb;
	[Space]
	[SerializeField] Transform goalFlagRoot;
	[SerializeField] float goalFlagRotationOffsetY;
	[Space]
	[SerializeField] MeshRenderer goalFlag;
	[SerializeField] MeshRenderer goalProgress;
	[SerializeField] MeshRenderer goalNum;
	[Space]
	[SerializeField] float progressMin;
	/// <summary>
	/// Bar scale shown when progress is zero or below; progressMin is the floor for any positive
	/// progress.
	/// </summary>
	[SerializeField] float progressZero;
	[SerializeField] Transform widProgress;
	[SerializeField] float tweenProgressDuration;
	[SerializeField] AnimationCurve tweenProgressEase;
	[Space]
	[SerializeField] Qualetro.AnimationEndListener animClearStage;
	[SerializeField] string stateFlagHide;
	[SerializeField] string stateFlagShow;
	[SerializeField] string stateClearStageInit;
	[SerializeField] string stateClearStageShow;

	[Header("Garbges")]
	[Space]
	[SerializeField] bool _useCustomMass;
	/// <summary>
	/// Indexed by unit index and by level, respectively, in GetCustomMass.
	/// </summary>
	[SerializeField] float[] customGarbgeMass;
	[SerializeField] float[] customBallMass;

	[Header("Spawn")]
	[Space]
	[SerializeField] float _spawnFirstDelay;
	[SerializeField] float _spawnStepDelay;
	[SerializeField] int _spawnAmount;
	[Space]
	[SerializeField] float spawnDelayBase;
	[SerializeField] Qualetro.FloatRange spawnDelayIncr;
	[SerializeField] float spawnDelayMin;

	[Header("Velocity")]
	[Space]
	[SerializeField] float velocityScale;
	[Space]
	[SerializeField] float hitVelocityScale;
	[SerializeField] float hitForceScale;
	[Space]
	[SerializeField] float hitVelocityDownScale;
	[SerializeField] float hitForceDownScale;
	[Space]
	[SerializeField] float hitVelocityMin;
	[SerializeField] float hitForceMin;
	[SerializeField] float angularVelocityMin;

	[Header("Shoot")]
	[Space]
	[SerializeField] float shootForce;
	[SerializeField] float shootForceExponent;
	[Space]
	[SerializeField] int _shootDelayMax;
	[SerializeField] int _shootDelayCancel;
	[Space]
	[SerializeField] Transform widShootGuide;
	[SerializeField] SpriteRenderer sprShootGuide;
	[SerializeField] Vector2 shootGuideSize;
	[SerializeField] Color shootGuideColor;
	[SerializeField] float shootGuideAlpha;

	[Header("Merge")]
	[Space]
	[SerializeField] int mergeDelayMax;
	[SerializeField] int initialMergeDelayMax;

	[Header("Explosions")]
	[Space]
	[SerializeField] ExplosionEffect explosionBomb;
	[SerializeField] ExplosionEffect[] explosionDummy;

	[Header("Shake")]
	[Space]
	[SerializeField] float shakeDelay;
	[SerializeField] ShakeEffect shakeHand;
	[SerializeField] ShakeEffect shakeSkill;
	[SerializeField] ShakeEffect shakeBomb;
	[SerializeField] ShakeEffect[] shakeCombo;
	[SerializeField] ShakeEffect[] shakeDummy;

	[Header("Garbge")]
	[Space]
	[SerializeField] int garbgeTurn;
	/// <summary>
	/// Compared against Random.value, which lies in [0, 1].
	/// </summary>
	[SerializeField] float garbgeProb;

	[Header("Chest")]
	[Space]
	[SerializeField] float chestDuration;
	[SerializeField] float chestProb;
	/// <summary>
	/// Rearm time after each chest cycle; a value of 0 or less stops the timer after one cycle.
	/// </summary>
	[SerializeField] float chestDurationNext;

	[Header("Combo")]
	[Space]
	[SerializeField] float comboDelay;
	[SerializeField] Transform pivotFlagConfetti;

	[Header("Dead Area")]
	[Space]
	[SerializeField] float deadCameraRotateScaleMin;
	[SerializeField] float deadCameraRotateScaleMax;
	[SerializeField] float deadCameraRotateScaleAdd;

	[Header("Tools")]
	[Space]
	[SerializeField] float _removeUnitAmount;

	#endregion

	#region ========== Private Fields ==========

	Qualetro.Relays.Relay _onStageClear;
	Qualetro.Relays.Relay<int> _onCombo;
	Qualetro.Relays.Relay _onChest;

	public Camera cam { get; private set; }
	Transform camBody;

	/// <summary>
	/// cameraAngleR is the applied yaw and cameraAngleT the target it eases toward, both in
	/// radians.
	/// </summary>
	float cameraAngleR;
	float cameraAngleC;
	float cameraAngleT;

	Vector3 cameraRootPos;

	private float cameraY;

	float deadCameraRotateScale;

	/// <summary>
	/// May hold dead effectors until the next prune in GetSerializedData or ApplyEffectorForce.
	/// </summary>
	List<ForceEffector> forceEffectors;
	public int goal { get; private set; }

	bool shootGuideEnabled;
	Vector2 shootGuideSizeCurr;

	Sequence tweenProgress;

	/// <summary>
	/// Seconds left before the next chest roll; 0 or less means the timer is stopped.
	/// </summary>
	float chestTime;

	#region ========== (Combo) ==========

	/// <summary>
	/// comboRemainTime counts down only while comboCount is above zero.
	/// </summary>
	int comboCount;
	float comboRemainTime;

	#endregion

	List<VfxParticleBase> vfxList;

	/// <summary>
	/// Order must follow VfxEffectType, since SpawnVfxEffect indexes it with the enum value.
	/// </summary>
	static readonly string[] VFX_PREFABS =
	{
		PrefabPool.PREFAB_VFX_BALL_MERGE, PrefabPool.PREFAB_VFX_GARBGE_MERGE, PrefabPool.PREFAB_VFX_COIN_GET, PrefabPool.PREFAB_VFX_CHEST_GET, PrefabPool.PREFAB_VFX_BOMB_EXPLODE,
		PrefabPool.PREFAB_VFX_LEVEL_UP_EXPLODE, PrefabPool.PREFAB_VFX_MAGNET_EXPLODE, PrefabPool.PREFAB_VFX_SHAKE, PrefabPool.PREFAB_VFX_REMOVE
	};

	Tween delayShake;

	#region ========== (ApplyEffectorForce) ==========

	Vector3 f0;
	Vector3 f1;

	Vector2 p0;
	Vector2 p1;

	Vector3 d0;
	Vector3 d1;

	float di;
	float r0;

	#endregion

	#endregion
}
