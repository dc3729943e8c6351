/// <summary>
/// Cell states empty, wall and unit, numbered 0, 1 and 2.
/// </summary>
public enum CellFlag
{
	empty,
	wall,
	unit
}
