/*
 * Moves the center of a SphereCollider or BoxCollider, either to a given coordinate on one axis or
 * by an offset. Both collider types get identical method sets. Each method reads center, builds a
 * new Vector3 and assigns it back. This is needed because Vector3 is a struct and a property
 * returns a copy, so writing collider.center.x directly would not compile.
 */
using UnityEngine;

namespace Qualetro
{
    public static class ColliderExtension
    {
        public static void SetCenterX(this SphereCollider collider, float v)
        {
            // Only x is replaced; y and z come from the current center.
            var center = collider.center;
            collider.center = new Vector3(v, center.y, center.z);
        }
        public static void SetCenterY(this SphereCollider collider, float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x, v, center.z);
        }
        public static void SetCenterZ(this SphereCollider collider, float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x, center.y, v);
        }
        /// <summary>
        /// Shifts relative to the current center: center (1, 2, 3) with v 0.5 becomes (1.5, 2, 3).
        /// </summary>
        public static void AddCenterX(this SphereCollider collider,float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x + v, center.y, center.z);
        }
        public static void AddCenterY(this SphereCollider collider,float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x , center.y + v, center.z);
        }
        public static void AddCenterZ(this SphereCollider collider,float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x, center.y, center.z + v);
        }
        /// <summary>
        /// Adds all three components in one assignment, with the same result as calling AddCenterX,
        /// Y and Z in turn.
        /// </summary>
        public static void AddCenter(this SphereCollider collider,Vector3 v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x + v.x, center.y + v.y, center.z + v.z);
        }

        /// <summary>
        /// Same as the SphereCollider overloads; center is measured in the object's local space.
        /// </summary>
        public static void SetCenterX(this BoxCollider collider, float v)
        {
            var center = collider.center;
            collider.center = new Vector3(v, center.y, center.z);
        }
        public static void SetCenterY(this BoxCollider collider, float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x, v, center.z);
        }
        public static void SetCenterZ(this BoxCollider collider, float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x, center.y, v);
        }
        public static void AddCenterX(this BoxCollider collider,float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x + v, center.y, center.z);
        }
        public static void AddCenterY(this BoxCollider collider,float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x , center.y + v, center.z);
        }
        public static void AddCenterZ(this BoxCollider collider,float v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x, center.y, center.z + v);
        }
        /// <summary>
        /// A negative component moves the center back: (1, 2, 3) plus (-1, 0, 1) gives (0, 2, 4).
        /// </summary>
        public static void AddCenter(this BoxCollider collider,Vector3 v)
        {
            var center = collider.center;
            collider.center = new Vector3(center.x + v.x, center.y + v.y, center.z + v.z);
        }
    }
}
