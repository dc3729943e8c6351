/*
 * Rotation helpers that reduce a rotation's yaw to a quarter-turn index, snap or round its Euler
 * angles, print them joined by Tools.COOR_SPIT, and re-express a rotation in another frame chosen
 * by COORDINATE_SYSTEM.
 */
using UnityEngine;


namespace Qualetro
{
    public static class QuaternionExtension
    {
        public static int ToDirIndex(this Quaternion r)
        {
            return (r.eulerAngles.y % 360f) == 0 ? 0 : To90Y(r);
        }

        public static int ToDirIndex(this Quaternion r, Quaternion towards)
        {
            // Gives the index of r relative to towards, found from r times the inverse of towards.
            return (r * Quaternion.Inverse(towards)).ToDirIndex();
        }

        public static int To90Y(this Quaternion r)
        {
            // Truncates instead of rounding: a yaw of 89.9 gives 0, 200 gives 2 and 359 gives 3.
            return (int)(r.eulerAngles.y / 90) % 4;
        }

        public static Quaternion To90(this Quaternion r)
        {
            var v = r.eulerAngles;
            // Each angle goes through float.To90, so 135 snaps to 90.
            return Quaternion.Euler(v.x.To90(), v.y.To90(), v.z.To90());
        }

        public static Quaternion ToRound(this Quaternion r)
        {
            var v = r.eulerAngles;
            return Quaternion.Euler(v.x.ToRound(), v.y.ToRound(), v.z.ToRound());
        }

        public static string ToStringCodeCompact(this Quaternion r)
        {
            var v = r.eulerAngles;
            return $"{v.x.ToRound()}{Tools.COOR_SPIT}{v.y.ToRound()}{Tools.COOR_SPIT}{v.z.ToRound()}";
        }

        /// <summary>
        /// get quaternion according to coordinate system type
        /// </summary>
        /// <param name="r"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Quaternion ToQuaternion(this Quaternion r, COORDINATE_SYSTEM type)
        {
            switch(type) {
                case COORDINATE_SYSTEM.OBJECT2WORLD:
                    return r;
                case COORDINATE_SYSTEM.OBJECT2PLANE : 
                    // Cancels the yaw by multiplying with its inverse on the right.
                    return r.eulerAngles.y == 0.0f ? r : r * Quaternion.Inverse(Quaternion.Euler(0.0f, r.eulerAngles.y, 0.0f));
                case COORDINATE_SYSTEM.PLANE2CAMERA :
                    // Reads Camera.main, so a scene without a main camera throws here.
                    return Quaternion.Euler(0.0f, Camera.main.transform.eulerAngles.y, 0.0f) * r;
                case COORDINATE_SYSTEM.OBJECT2CAMERA :
                    return Quaternion.Euler(Camera.main.transform.forward.ToVector3xz()) * r;
            }
            return r;
        }
    }

}
