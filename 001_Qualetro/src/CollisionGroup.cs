/*
 * Keeps a collision grid over a square field centred on the world origin. World x and z are
 * divided by gridScale and offset by fieldRadius into grid coordinates. Update counts ticks and
 * rebuilds the per-cell unit lists at most once every collisionGridUpdatedTick ticks, or on the
 * next call after SetDirty. GetEmptyCell hands out cells whose bit 1 is clear from cached ring
 * lists, and flags each one it returns.
 */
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

	/// <summary>
	/// fieldRadius is in world units; the grid measures in world units / gridScale, its origin at the field's corner.
	/// </summary>
	public CollisionGroup(float fieldRadius, float gridScale, int cellSize, int collisionGridUpdatedTick, float unitRadiusMax = 0f)
	{
		this.gridScale = gridScale;
		this.fieldRadius = fieldRadius / gridScale;
		this.fieldSize = Mathf.CeilToInt(this.fieldRadius * 2);
		this.unitRadiusMax = unitRadiusMax / gridScale;
		this.collisionGrid = new CollisionGrid(this.fieldSize, this.fieldSize, cellSize, gridScale);
		this.cells = this.collisionGrid.cells;
		this.collisionGridUpdatedTick = collisionGridUpdatedTick;
		this.cachedCells = new Dictionary<int, List<CollisionCell>>();
	}

	public Vector3 center => Vector3.zero;

	public void SetDirty()
	{
		// -1 fails the lastUpdatedTickId >= 0 check in Update and passes the tick check in
		// CollisionGrid.Update, so the next Update rebuilds.
		this.collisionGrid.lastUpdatedTickId = -1;
	}

	public CollisionCell GetEmptyCell(float radiusMax, float radiusMin = 0.0f)
	{
		// The key packs both radii in hundredths. Example: radiusMax 12.5 and radiusMin 2 give
		// (1250 << 16) + 200.
		var key = (Mathf.RoundToInt(radiusMax * 100) << 16) + Mathf.RoundToInt(radiusMin * 100);
		if (!this.cachedCells.TryGetValue(key, out var cells))
			this.cachedCells[key] = cells = this.collisionGrid.GetCells(radiusMax, radiusMin);
		for (int i = 0; i != cells.Count; i++)
		{
			CollisionCell cell = cells[i];

			// Cells that hold units after a rebuild, or that an earlier call already handed out,
			// have bit 1 set and are passed over.
			if (cell == null || (cell.flags & 1) != 0)
				continue;

			var cellPos = this.collisionGrid.CalcCellPos(cell);

			var cx = this.fieldRadius - cellPos.x;
			var cz = cellPos.z - this.fieldRadius;
			var d = (this.fieldRadius - this.unitRadiusMax + 50);
			var e = (this.fieldRadius - ((this.gridScale + 0.5f) * this.collisionGrid.cellSizeHalf) - 5);
			// A cell is rejected when its distance from the field centre in grid units reaches
			// either limit d or e.
			if (d * d <= cx * cx + cz * cz || e * e <= cx * cx + cz * cz)
			{
				continue;
			}

			// Marking the cell keeps later calls from returning it until ClearMarks runs during
			// the next rebuild.
			cell.SetMark(1);
			return cell;
		}

		return null;
	}

	public void Update(float deltaTime, List<Ball> units)
	{
		this.tick++;
		// Example: with an interval of 5 and a last rebuild at tick 10, ticks 11 to 14 return
		// early and tick 15 rebuilds.
		if (this.collisionGrid.lastUpdatedTickId >= 0 && this.tick - this.collisionGrid.lastUpdatedTickId < this.collisionGridUpdatedTick)
			return;

		foreach (var cell in this.cells) cell.mergedUnits.Clear();
		for (var i = 0; i < units.Count; i++)
		{
			var u = units[i];

			if (u.willRemove) continue;
			UpdateUnit(u);
		}
		this.collisionGrid.Update(this.cells.FindAll(c => c.mergedUnits.Count > 0), new List<CollisionCell>(), 2, this.tick);
	}

	private void UpdateUnit(Ball u)
	{
		var cellSizeHalf = this.collisionGrid.cellSizeHalf;
		var _unitRadius = Math.Max(u.size / (collisionGrid.cellSize), cellSizeHalf * this.gridScale) * 0.5f;
		var _unitRadiusMin = Math.Min(u.size, collisionGrid.cellSize);

		// Example: cellSize 8, gridScale 1, size 16 and speed 0 give _unitRadius = max(2, 4) * 0.5
		// = 2 and _unitRadiusMin = 8. Then radius = (2 + 8 + 5) * 1.25 = 18.75. Speed / cellSize
		// is added here and again through speedRadius.
		var radius = (_unitRadius + _unitRadiusMin + 5f) * 1.25f + u.speed / this.collisionGrid.cellSize;
		var speedRadius = u.speed / this.collisionGrid.cellSize;

		radius += speedRadius;
		radius = Math.Max(this.collisionGrid.cellSizeHalf * 1.0f, radius);

		var cells = this.collisionGrid.GetCells(u.x / this.gridScale + this.fieldRadius, u.z / this.gridScale + this.fieldRadius, radius);
		foreach (var cell in cells)
		{
			{
				// The IndexOf check keeps a unit listed once per cell within a rebuild.
				if (cell.mergedUnits.IndexOf(u) == -1)
				{
					cell.mergedUnits.Add(u);
				}
			}
		}
	}
}
