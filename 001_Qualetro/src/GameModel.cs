/*
 * Holds the play state around the current unit and runs the item flow. EnterItemMode checks stock
 * and board conditions through CanUseItem. A shake item is then spent at once. Any other item
 * hides the current unit as keepedUnit, spawns an item unit in its place and opens the item panel.
 * ExitItemMode destroys that item unit and brings the kept unit back. Spawn positions come from
 * the shared CollisionGroup, with GameEnvironment as the fallback.
 */
using System.Collections.Generic;
using DG.Tweening;
using Qualetro;
using UniRx.Async;
using UnityEngine;

public class GameModel
{
	public Ball currUnit;

	private GameEnvironment env;

	public CollisionGroup collisions { get; private set; }

	public PanelItemUse panelItemUse;

	public Ball unitBomb;

	public Ball unitLevelUp;

	public Ball unitMagnet;

	public bool itemUsed;

	public Ball shootedUnit
	{
		get;
		private set;
	}

	public GameModel(GameEnvironment env, CollisionGroup collisions)
	{
		this.env = env;
		this.collisions = collisions;
	}

	public CollisionCell GetNormalUnitSpawnPos()
	{
		return collisions.GetEmptyCell(env.unitSpawnRadiusMax, env.unitSpawnRadiusMin);
	}

	public Vector3 GetCommonUnitSpawnPos(float maxDistance)
	{
		CollisionCell cell = collisions.GetEmptyCell(Mathf.Min(env.commonUnitSpawnRadiusMax, maxDistance), env.commonUnitSpawnRadiusMin);
		// GetEmptyCell yields null when no cell fits, and the environment's own position is used
		// instead, so both branches return a position.
		return (cell == null) ? env.GetCommonUnitSpawnPos(maxDistance) : cell.posR;
	}

	public void UpdateCollisions(float deltaTime, List<Ball> units)
	{
		collisions.Update(deltaTime, units);
	}

	public void SetShootedUnit(Ball unit)
	{
		shootedUnit = unit;
		if (unit != null)
		{
			unit.state = UnitState.Shooted;
		}
	}

	public bool isItemMode
	{
		get;
		private set;
	}

	public Ball keepedUnit
	{
		get;
		private set;
	}

	public ProductItemType currItemType
	{
		get;
		private set;
	}

	public void EnterItemMode(ProductItemType type)
	{
		// Nothing happens if item mode is already on, if there is no current unit, or if
		// CanUseItem fails; SetKeepedUnit below relies on currUnit being non-null.
		if (isItemMode || currUnit == null || !CanUseItem(type, GameManager.Instance.units))
		{
			return;
		}
		isItemMode = true;
		currItemType = type;
		itemUsed = false;
		// Shake needs no target, so it is spent right away and the mode closes within the same
		// call, with no panel.
		if (type == ProductItemType.shake)
		{
			UseItem();
			ExitItemMode();
			return;
		}
		SetKeepedUnit();
		panelItemUse = Object.FindObjectOfType<UINavigationController>().OpenPanel<PanelItemUse>();
		panelItemUse.Init(type);
	}

	/// <summary>
	/// Requires currUnit to be set; the hidden unit stays inactive until ExitItemMode reactivates
	/// it.
	/// </summary>
	public void SetKeepedUnit(bool skipItemChange = false)
	{
		keepedUnit = currUnit;
		keepedUnit.gameObject.SetActive(false);
		if (!skipItemChange)
		{
			ChangeItemUnit();
		}
	}

	public void ExitItemMode(bool restoreKeepedUnit = true, bool checkError = true)
	{
		if (!isItemMode)
		{
			return;
		}
		// Only a unit other than the kept one is destroyed, so the kept unit survives even while
		// it is still current.
		if (keepedUnit != null && currUnit != null && currUnit != keepedUnit)
		{
			currUnit.willRemove = true;
			Object.Destroy(currUnit.gameObject);
			currUnit = null;
		}
		if (restoreKeepedUnit && keepedUnit != null)
		{
			keepedUnit.gameObject.SetActive(true);
			currUnit = keepedUnit;
		}
		keepedUnit = null;
		RemoveItemUsePanel();
		isItemMode = false;
	}

	public void RemoveItemUsePanel()
	{
		if (panelItemUse != null)
		{
			panelItemUse.CloseSelf();
			panelItemUse = null;
		}
	}

	public void ChangeItemUnit()
	{
		// Bomb and levelUp map to their own unit types; every other item type, shake included,
		// yields Magnet.
		UnitType type = (currItemType == ProductItemType.bomb) ? UnitType.Bomb : (currItemType == ProductItemType.levelUp) ? UnitType.LevelUp : UnitType.Magnet;
		// The item unit spawns at the hidden unit's position, so keepedUnit must be set before
		// this call.
		Ball unit = GameManager.Instance.SpawnBall(0, keepedUnit.transform.position, Ball.ANIM_STATE_SPAWN, 0, type);
		unit.onFirstSpot = true;
		unit.body.isKinematic = true;
		// Only the field matching the spawned type changes; the other two keep whatever unit they
		// held before.
		unitBomb = (type == UnitType.Bomb) ? unit : unitBomb;
		unitLevelUp = (type == UnitType.LevelUp) ? unit : unitLevelUp;
		unitMagnet = (type == UnitType.Magnet) ? unit : unitMagnet;
		currUnit = unit;
	}

	public void UseItem()
	{
		// Writes the stored count minus one back to the data store. On the EnterItemMode path
		// CanUseItem has run first, so the count is above zero.
		DataContext.Instance.SetData(PlayerData.GetItemKey(currItemType), GetItemCount(currItemType) - 1);
		itemUsed = true;
		if (currItemType == ProductItemType.shake)
		{
			env.Shake(GameManager.Instance.units, GameEnvironment.ShakeEffectType.Skill);
		}
	}

	public bool CanUseItem(ProductItemType type, List<Ball> units)
	{
		if (GetItemCount(type) <= 0)
		{
			return false;
		}
		switch (type)
		{
		case ProductItemType.bomb:
			return CanUseItem_Bomb(units);
		case ProductItemType.levelUp:
			return CanUseItem_LevelUp(units);
		case ProductItemType.magnet:
			return CanUseItem_Magnet(units);
		case ProductItemType.shake:
			return CanUseItem_Shake(units);
		}
		return false;
	}

	private static int GetItemCount(ProductItemType type)
	{
		return (int)DataContext.Instance.GetData(PlayerData.GetItemKey(type)).Value;
	}

	private bool CanUseItem_Bomb(List<Ball> units)
	{
		return units.Exists(u => !u.onFirstSpot);
	}

	private bool CanUseItem_LevelUp(List<Ball> units)
	{
		return units.Exists(u => !u.onFirstSpot && u.type == UnitType.Ball && u.level < Constants.UNIT_LEVEL_MAX);
	}

	private bool CanUseItem_Magnet(List<Ball> units)
	{
		// True when at least two placed Ball units share a level. For example, levels 2, 5, 2
		// qualify, while 2, 5, 3 do not.
		return units.Exists(a => !a.onFirstSpot && a.type == UnitType.Ball && units.Exists(b => b != a && !b.onFirstSpot && b.type == UnitType.Ball && b.level == a.level));
	}

	private bool CanUseItem_Shake(List<Ball> units)
	{
		// Needs more than ten units, so 11 passes and 10 fails; onFirstSpot is not checked here.
		return units.Count > 10;
	}
}
