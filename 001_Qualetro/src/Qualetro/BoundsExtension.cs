/*
 * Gives the edges of a Bounds in the x-z plane: Top and Bottom are center.z plus or minus
 * extents.z, and Left and Right do the same on x; center z 5 with extents z 2 gives Top 7 and
 * Bottom 3.
 */
using UnityEngine;

namespace Qualetro
{
    public static class BoundsExtension
    {
        public static float Top(this Bounds bounds)
        {
            return bounds.center.z + bounds.extents.z;
        }

        public static float Bottom(this Bounds bounds)
        {
            return bounds.center.z - bounds.extents.z;
        }

        public static float Left(this Bounds bounds)
        {
            return bounds.center.x - bounds.extents.x;
        }

        public static float Right(this Bounds bounds)
        {
            return bounds.center.x + bounds.extents.x;
        }
    }
}
