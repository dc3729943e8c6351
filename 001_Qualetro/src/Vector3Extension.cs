/*
 * Converts between screen and world positions through the main camera, scaling z down by
 * Constants.PPU after ScreenToWorldPoint and up by it after WorldToScreenPoint.
 */
using UnityEngine;

public static class Vector3Extension
{
    public static Vector3 ToUnitPosition(this Vector3 v)
    {
        var pos = Camera.main.ScreenToWorldPoint(v);
        pos.z /= Constants.PPU;
        return pos;
    }

    public static Vector3 ToPixelPosition(this Vector3 v)
    {
        var pos = Camera.main.WorldToScreenPoint(v);
        pos.z *= Constants.PPU;
        return pos;
    }
}
