using System.Collections.Generic;
using DG.Tweening;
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
		return env.GetCommonUnitSpawnPos(maxDistance);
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
	}

	public void SetKeepedUnit(bool skipItemChange = false)
	{
	}

	public void ExitItemMode(bool restoreKeepedUnit = true, bool checkError = true)
	{
	}

	public void RemoveItemUsePanel()
	{
	}

	public void ChangeItemUnit()
	{
	}

	public void UseItem()
	{
	}

	public bool CanUseItem(ProductItemType type, List<Ball> units)
	{
		return false;
	}

	private bool CanUseItem_Bomb(List<Ball> units)
	{
		return false;
	}

	private bool CanUseItem_LevelUp(List<Ball> units)
	{
		return false;
	}

	private bool CanUseItem_Magnet(List<Ball> units)
	{
		return false;
	}

	private bool CanUseItem_Shake(List<Ball> units)
	{
		return units.Count > 10;
	}
}
