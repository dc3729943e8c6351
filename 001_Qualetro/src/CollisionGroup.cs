using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class CollisionGroup
{
	private float gridScale;
	private float fieldRadius;
	private int fieldSize;
	private float unitRadiusMax;
	private CollisionGrid collisionGrid;
	private List<CollisionCell> cells;
	private int tick;
	private int collisionGridUpdatedTick;
	private Dictionary<int, List<CollisionCell>> cachedCells;

	public void SetDirty()
	{
		this.collisionGrid.lastUpdatedTickId = -1;
	}

	public CollisionCell GetEmptyCell(float radiusMax, float radiusMin = 0.0f)
	{
		List<CollisionCell> cells = this.collisionGrid.GetCells(radiusMax, radiusMin);
		for (int i = 0; i != cells.Count; i++)
		{
			CollisionCell cell = cells[i];

			if (cell == null || (cell.mark & 1) != 0)
				continue;

			var cellPos = this.collisionGrid.CalcCellPos(cell);

			var cx = this.fieldRadius - cellPos.x;
			var cz = cellPos.z - this.fieldRadius;
			var d = (this.fieldRadius - this.unitRadiusMax + 50);
			var e = (this.fieldRadius - ((this.gridScale + 0.5f) * this.collisionGrid.cellSizeHalf) - 5);
			if (d * d <= cx * cx + cz * cz || e * e <= cx * cx + cz * cz)
			{
				continue;
			}

			cell.SetMark(1);
			return cell;
		}

		return null;
	}

	public void Update(float deltaTime, List<Ball> units)
	{
		for (var i = 0; i < units.Count; i++)
		{
			var u = units[i];

			if (u.co != 1) continue;
			UpdateUnit(u);
		}
	}

	private void UpdateUnit(Ball u)
	{
		var cellSizeHalf = this.collisionGrid.cellSizeHalf;
		var _unitRadius = Math.Max(u.oi.scale / (collisionGrid.cellSize), cellSizeHalf * this.gridScale) * 0.5f;
		var _unitRadiusMin = Math.Min(u.oi.scale, collisionGrid.cellSize);

		var radius = (_unitRadius + _unitRadiusMin + 5f) * 1.25f + u.speed / this.collisionGrid.cellSize;
		var speedRadius = u.speed / this.collisionGrid.cellSize;

		radius += speedRadius;
		radius = Math.Max(this.collisionGrid.cellSizeHalf * 1.0f, radius);

		var cells = this.collisionGrid.GetCells(u.x, u.z, radius);
		foreach (var cell in cells)
		{
			if (u.uoOutSideBall != null)
			{
				if (u.appearance != null)
				{
					if (u.appearance.outerIntensity != Ball.lu[u.appearance.qn])
					{
						Ball.lu[u.appearance.qn] = u.appearance.outerIntensity + 0.02f * cells.Count * 0.01f;
						if (Ball.lu[u.appearance.qn] > 1) Ball.lu[u.appearance.qn] = 1f;
					}
				}
			}

			{
				var z = (cell.mergedUnits.IndexOf(u) != -1);

				if (!z)
				{
					cell.mergedUnits.Add(u);
				}
			}
		}
	}
}
