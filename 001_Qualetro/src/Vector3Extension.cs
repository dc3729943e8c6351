using UnityEngine;

public static class Vector3Extension
{
    public static Vector3 ToUnitPosition(this Vector3 v)
    {
        var pos = Camera.main.ScreenToWorldPoint(v);
        pos.z /= ScreenUtils.UNIT_TO_PIXEL_SIZE;
        return pos;
    }

    public static Vector3 ToPixelPosition(this Vector3 v)
    {
        var pos = Camera.main.WorldToScreenPoint(v);
        pos.z *= ScreenUtils.UNIT_TO_PIXEL_SIZE;
        return pos;
    }
}
