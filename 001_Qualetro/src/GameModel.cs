using System.Collections.Generic;
using App;
using DG.Tweening;
using UniRx.Async;
using UnityEngine;

public class GameModel
{
	public Ball currUnit;

	private GameEnvironment env;

	private CollisionGroup collisions;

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

	public CollisionCell GetNormalUnitSpawnPos()
	{
		return null;
	}

	public Vector3 GetCommonUnitSpawnPos(float maxDistance)
	{
		return Vector3.zero;
	}

	public void UpdateCollisions(float deltaTime, List<Ball> units)
	{
	}

	public void SetShootedUnit(Ball unit)
	{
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
