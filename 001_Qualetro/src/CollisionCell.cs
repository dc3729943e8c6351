/*
 * Holds a grid cell's column, row, positions, distance data and merged balls, plus a flags bit
 * field.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class CollisionCell
{
	public int col;

	public int row;

	public int flags;

	public float dist;

	public Vector3 pos;

	public Vector3 posR;

	public int dlen;

	public float distanceDX;

	public float distanceDY;

	public CollisionCell distanceTo;

	public List<Ball> mergedUnits = new List<Ball>();

	public void SetMark(int flag)
	{
		flags |= flag;
	}

	public void UnsetMark(int flag)
	{
		// Clears only the bits set in flag, so other marks stay.
		flags &= ~flag;
	}
}
