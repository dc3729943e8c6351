/*
 * Spatial grid that buckets positions into square cells so units can be stored per cell and cells
 * can be flagged with bit marks. A position is floored by cellSize into a column and row, clamped
 * to the grid, and read from `cells` at index row * cols + col. Per tick, Update clears all marks,
 * then flags the cells that hold units, and skips repeat calls for a tick it has already handled.
 * The merge and distance methods read or write each cell's mergedUnits list, marks and distance
 * fields in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed partial class CollisionGrid
{
	public int width { get; private set; }
	public int height { get; private set; }
	public int cellSize { get; private set; }
	public float cellSizeHalf { get; private set; }
	public float gridScale { get; private set; }
	public Vector3 center { get; private set; }
	public int cols { get; private set; }
	public int rows { get; private set; }
	public int size { get; private set; }
	public List<CollisionCell> cells { get; private set; }
	public int lastUpdatedTickId = -1;

	/// <summary>
	/// A grid of width x height grid units (world units / gridScale) in cells of cellSize, its centre at the world origin.
	/// </summary>
	public CollisionGrid(int width, int height, int cellSize, float gridScale)
	{
		this.width = width;
		this.height = height;
		this.cellSize = cellSize;
		this.cellSizeHalf = cellSize * 0.5f;
		this.gridScale = gridScale;
		this.center = new Vector3(width * 0.5f, 0, height * 0.5f);
		// Partial cells are rounded up: width 100 with cellSize 8 gives 13 columns, so the last
		// column extends to 104.
		this.cols = Mathf.CeilToInt((float)width / cellSize);
		this.rows = Mathf.CeilToInt((float)height / cellSize);
		this.size = this.cols * this.rows;
		this.cells = new List<CollisionCell>();
		for (var i = 0; i < this.size; i++)
		{
			var cell = new CollisionCell { col = i % this.cols, row = i / this.cols };
			var p = CalcCellPos(cell);
			// posR is the cell centre relative to the grid centre, scaled back to world units;
			// GetCells(radiusMax, radiusMin) measures against it.
			cell.posR = new Vector3((p.x - this.center.x) * gridScale, 0, (p.z - this.center.z) * gridScale);
			this.cells.Add(cell);
		}
	}

	static CollisionCell GetCell_internal(CollisionGrid grid, float x, float y)
	{
		int col, row;
		return GetCell_internal(grid, x, y, out col, out row);
	}

	/// <summary>
	/// Coordinates outside the grid clamp to the edge cells: with 13 columns and cellSize 8, x = -5
	/// gives col 0 and x = 1000 gives col 12. The returned index is therefore always valid.
	/// </summary>
	static CollisionCell GetCell_internal(CollisionGrid grid, float x, float y, out int col, out int row)
	{
		col = Mathf.Clamp(Mathf.FloorToInt(x / grid.cellSize), 0, grid.cols - 1);
		row = Mathf.Clamp(Mathf.FloorToInt(y / grid.cellSize), 0, grid.rows - 1);
		return grid.cells[GetCellId_internal(grid, col, row)];
	}

	static int GetCellId_internal(CollisionGrid grid, int col, int row)
	{
		return row * grid.cols + col;
	}

	public static bool IntersectCircleCircle(float x1, float y1, float r1, float x2, float y2, float r2)
	{
		var x = x2 - x1;
		var y = y2 - y1;

		// Compares squared distances, so no square root is taken, and circles that only touch
		// count as intersecting.
		return x * x + y * y <= (r1 + r2) * (r1 + r2);
	}

	public bool IsInside(int col, int row)
	{
		return col >= 0 && col < this.cols && row >= 0 && row < this.rows;
	}

	public CollisionCell GetCell(float x, float y)
	{
		int col, row;
		return GetCell_internal(this, x, y, out col, out row);
	}

	/// <summary>
	/// Collects every cell that overlaps the axis-aligned square of half-width radius around (x,
	/// y), not only cells inside the circle. Results come in row-major order.
	/// </summary>
	public List<CollisionCell> GetCells(float x, float y, float radius)
	{
		var results = new List<CollisionCell>();

		int col1, row1, col2, row2;
		GetCell_internal(this, x - radius, y - radius, out col1, out row1);
		GetCell_internal(this, x + radius, y + radius, out col2, out row2);
		for (var row = row1; row <= row2; row++)
		{
			for (var col = col1; col <= col2; col++)
			{
				if (!IsInside(col, row)) continue;

				var cell = this.cells[GetCellId_internal(this, col, row)];
				results.Add(cell);
			}
		}

		return results;
	}

	/// <summary>
	/// Selects cells whose world-space centre lies in the ring radiusMin..radiusMax around the grid
	/// centre, in index order. Both bounds are inclusive.
	/// </summary>
	public List<CollisionCell> GetCells(float radiusMax, float radiusMin)
	{
		var results = new List<CollisionCell>();
		for (var i = 0; i < this.size; i++)
		{
			var cell = this.cells[i];
			var d = new Vector2(cell.posR.x, cell.posR.z).magnitude;
			if (radiusMin <= d && d <= radiusMax)
				results.Add(cell);
		}
		return results;
	}

	public Vector3 CalcCellPos(CollisionCell cell)
	{
		var p = new Vector3();
		var col = cell.col;
		var row = cell.row;
		p.x = (col + 0.5f) * this.cellSize;
		p.z = (row + 0.5f) * this.cellSize;
		// The height comes from the cell's stored pos.y and not from the grid layout.
		p.y = cell.pos.y / 10f - 1;
		return p;
	}

	public void ClearMarks(int flag)
	{
		for (var i = 0; i < this.size; i++)
		{
			var cell = this.cells[i];
			cell.UnsetMark(flag);
		}
	}

	public void SetMark(float x, float y, int flag)
	{
		var cell = GetCell_internal(this, x, y);
		if (cell != null) cell.SetMark(flag);
	}

	/// <summary>
	/// The default radius is half a cell times scale. With scale 1 this covers the cell under (x,
	/// y) plus any neighbour that the half-cell square reaches.
	/// </summary>
	public void SetMarks(float x, float y, int flag, float scale = 1.0f)
	{
		var radius = cellSizeHalf * scale;
		SetMarks(x, y, radius, flag, scale);
	}

	public void SetMarks(float x, float y, float radius, int flag, float scale = 1.0f)
	{
		int col1, row1, col2, row2;
		GetCell_internal(this, x - radius, y - radius, out col1, out row1);
		GetCell_internal(this, x + radius, y + radius, out col2, out row2);
		for (var row = row1; row <= row2; row++)
		{
			for (var col = col1; col <= col2; col++)
			{
				if (!IsInside(col, row)) continue;

				var cell = this.cells[GetCellId_internal(this, col, row)];
				cell.SetMark(flag);
			}
		}
	}

	public void UnsetMark(float x, float y, int flag)
	{
		var cell = GetCell_internal(this, x, y);
		if (cell != null) cell.UnsetMark(flag);
	}

	public void UnsetMarks(float x, float y, int flag, float scale = 1.0f)
	{
		var radius = this.cellSizeHalf * scale;
		UnsetMarks(x, y, radius, flag, scale);
	}

	public void UnsetMarks(float x, float y, float radius, int flag, float scale = 1.0f)
	{
		int col1, row1, col2, row2;
		GetCell_internal(this, x - radius, y - radius, out col1, out row1);
		GetCell_internal(this, x + radius, y + radius, out col2, out row2);
		for (var row = row1; row <= row2; row++)
		{
			for (var col = col1; col <= col2; col++)
			{
				if (!IsInside(col, row)) continue;

				var cell = this.cells[GetCellId_internal(this, col, row)];
				cell.UnsetMark(flag);
			}
		}
	}

	/// <summary>
	/// Runs at most once per tick value, so callers must pass increasing ticks, or reset
	/// lastUpdatedTickId to -1 to force a rerun.
	/// </summary>
	public void Update(List<CollisionCell> cells, List<CollisionCell> mergeCells, int mergeFlag, int tick)
	{
		if (this.lastUpdatedTickId >= tick)
		{
			return;
		}

		// -1 has every bit set, so this pass acts on all flag bits of every cell.
		ClearMarks(-1);

		foreach (var cell in cells) cell.SetMark(1);
		// Bit 2 is cleared only after bit 1 is set on the same cells. The merge flag is written
		// last, so merge cells keep it even when mergeFlag is 2.
		foreach (var cell in cells) cell.UnsetMark(2);
		foreach (var cell in mergeCells) cell.SetMark(mergeFlag);

		lastUpdatedTickId = tick;
	}

	/// <summary>
	/// For each cell, finds the nearest target by squared distance between cell corners in grid
	/// units. A null or empty list returns before any cell is touched.
	/// </summary>
	public void UpdateDistance(List<CollisionCell> targets = null)
	{
		var targetCount = targets == null ? 0 : targets.Count;
		if (targetCount == 0) return;

		for (var i = 0; i < this.size; i++)
		{
			var cell = this.cells[i];
			var cellX = cell.col * this.cellSize;
			var cellY = cell.row * this.cellSize;

			cell.pos.x = cellX;
			cell.pos.z = cellY;

			var d = float.MaxValue;
			// dlen counts how many times the nearest target was replaced during this scan.
			cell.dlen = 0;

			for (var j = 0; j < targetCount; j++)
			{
				var target = targets[j];
				var targetX = target.col * this.cellSize;
				var targetY = target.row * this.cellSize;

				var tx = Math.Abs((float)(cellX - targetX)); //distance between cells in grid coordinates
				var ty = Math.Abs((float)(cellY - targetY));
				// Example: with cellSize 8, cell (2,3) and target (5,7) give tx = 24 and ty = 32,
				// so d1 = 576 + 1024 = 1600.
				var d1 = (tx * tx) + (ty * ty); //distance between cells squared
				if (cell.dist != 0 && d1 >= d) continue;

				cell.dist = d1;
				d = d1;
				cell.distanceDX = tx;
				cell.distanceDY = ty;
				cell.distanceTo = target;
				cell.dlen++;
			}
		}
	}

	/// <summary>
	/// Copies each cell's units into every cell of the other grid that its square overlaps.
	/// AddRange does not check for duplicates.
	/// </summary>
	public void MergeGrid(CollisionGrid collisionGrid, int flag = -1)
	{
		foreach (var cell in this.cells)
		{
			cell.SetMark(flag);
			var cellX = cell.col * this.cellSize;
			var cellY = cell.row * this.cellSize;

			var col1 = (int)Math.Floor(cellX / (float)collisionGrid.cellSize);
			// Subtracting 0.001 keeps the far edge out of the next cell. For example, this
			// cellSize 8 over another grid's cellSize 4 maps cellX 8 to columns 2..3, not 2..4.
			var col2 = (int)Math.Floor((cellX + (this.cellSize - 0.001f)) / collisionGrid.cellSize);
			var row1 = (int)Math.Floor(cellY / (float)collisionGrid.cellSize);
			var row2 = (int)Math.Floor((cellY + (this.cellSize - 0.001f)) / collisionGrid.cellSize);

			for (int row = row1; row <= row2; row++)
			{
				for (int col = col1; col <= col2; col++)
				{
					var cell2 = collisionGrid.IsInside(col, row) ? collisionGrid.cells[GetCellId_internal(collisionGrid, col, row)] : null;
					if (null == cell2) continue;
					cell2.mergedUnits.AddRange(cell.mergedUnits);
				}
			}
		}
	}

	/// <summary>
	/// Gathers the units of the target cells into one nearby unflagged cell. It first takes the
	/// bounding box of the targets' corner coordinates, then scans around it.
	/// </summary>
	public void MergeCells(List<CollisionCell> targets, int flag = -1)
	{
		var bounds = new Bounds();
		var boundsSettled = false;
		foreach (var cell in targets)
		{
			if (cell.col == 99 && cell.row == 110)
			{
				Debug.Log($"cell.mergedUnits.Count:[{cell.mergedUnits.Count}]]");
			}

			if (!boundsSettled)
			{
				boundsSettled = true;

				bounds.min = new Vector3(cell.col * this.cellSize, 0, cell.row * this.cellSize);
				bounds.max = bounds.min;
			}
			else
			{
				if (cell.col * this.cellSize < bounds.min.x)
					bounds.min = new Vector3(cell.col * this.cellSize, bounds.min.y, bounds.min.z);
				else if (cell.col * this.cellSize > bounds.max.x)
					bounds.max = new Vector3(cell.col * this.cellSize, bounds.max.y, bounds.max.z);
				if (cell.row * this.cellSize < bounds.min.z)
					bounds.min = new Vector3(bounds.min.x, bounds.min.y, cell.row * this.cellSize);
				else if (cell.row * this.cellSize > bounds.max.z)
					bounds.max = new Vector3(bounds.max.x, bounds.max.y, cell.row * this.cellSize);


			}
		}
		// Targets are flagged before the scan so that the (cell.flags & flag) test skips them.
		// With the default -1, any marked cell is skipped.
		foreach (var cell in targets) cell.SetMark(flag);
		var size = bounds.size;

		// Adding half a cell moves the box centre from corner coordinates to cell-centre
		// coordinates. Example: targets (3,4) and (5,4) with cellSize 8 give a box from x 24 to
		// 40, so center x = 32 + 4 = 36.
		var center = new Vector3(bounds.center.x + this.cellSizeHalf, 0, bounds.center.z + this.cellSizeHalf);

		Debug.LogWarning("MERGE BB center=" + bounds.center + ", size=" + bounds.size + ", bb min=" + bounds.min + ", max=" + bounds.max);


		int col1, row1, col2, row2;
		// The scan area is the box widened by one cell on each side and clamped to the grid.
		GetCell_internal(this, bounds.min.x - this.cellSize, bounds.min.z - this.cellSize, out col1, out row1);
		GetCell_internal(this, bounds.max.x + this.cellSize, bounds.max.z + this.cellSize, out col2, out row2);
		var merged = false;
		for (int j = row1; j <= row2 && !merged; j++)
		{
			for (int i = col1; i <= col2; i++)
			{
				if (!IsInside(i, j)) continue;

				var cell = this.cells[GetCellId_internal(this, i, j)];

				if (100 - 10 <= cell.col && cell.col <= 110 && 100 - 10 <= cell.row && cell.row <= 110)
					Debug.LogWarning(cell.col + ", " + cell.row + ", mark=" + cell.flags + ", mergedUnits.Count=" + cell.mergedUnits.Count);

				if ((cell.flags & flag) != 0) continue;
				
				var p = CalcCellPos(cell);
				// The test circle has radius size.x / 2, so a box that spans only one column has
				// radius 0 around its centre.
				if (IntersectCircleCircle(p.x, p.z, this.cellSize, center.x, center.z, size.x * 0.5f))
				{
					// Every target's units move into the first matching cell in row-major order,
					// and the targets are emptied. The break and the !merged loop condition stop
					// after one merge.
					foreach (var cell2 in targets)
					{
						cell.mergedUnits.AddRange(cell2.mergedUnits);
						cell2.mergedUnits.Clear();
					}

					merged = true;
					break;
				}
			}
		}

		foreach (var cell2 in targets)
		{
			cell2.SetMark(flag);
		}
	}
}
