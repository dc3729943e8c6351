/*
 * Extension methods on Unity's Transform for looking up components, switching objects on and off,
 * building names, and changing one axis of position, scale or rotation. Lookups build on GetAll,
 * which covers the object itself and every descendant, inactive ones included, so the filtered and
 * first-match forms search the same set. Activation goes through ToggleActive, which respects any
 * LockAnimation on the object or its ancestors, and ToggleItems runs a whole list through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Qualetro
{
	public static class TransformExtension
	{
		public static bool Has<T> (this Transform tf) where T : Component
		{
			return tf.GetComponent<T> () != null;
		}

		public static T Get<T> (this Transform tf) where T : Component
		{
			return tf.GetComponent<T> ();
		}

		public static T[] GetAll<T> (this Transform tf) where T : Component
		{
			return tf.GetComponentsInChildren<T> (true);
		}

		public static T[] GetAll<T> (this Transform tf, Func<T, bool> predicate) where T : Component
		{
			return tf.GetAll<T> ().Where (t => predicate (t)).ToArray ();
		}

		public static T GetFirst<T> (this Transform tf) where T : Component
		{
			var comp = tf.GetAll<T> ();
			// FirstOrDefault yields null when nothing matches.
			return (comp != null) ? comp.FirstOrDefault () : null;
		}

		public static T GetFirst<T> (this Transform tf, Func<T, bool> predicate) where T : Component
		{
			var comp = tf.GetAll<T> (predicate);
			return (comp != null) ? comp.FirstOrDefault () : null;
		}

		public static T GetOrAddComponent<T> (this Transform tf) where T : Component
		{
			// Adds a T to the GameObject only when none exists, so later calls return that same
			// instance.
			if (!tf.Has<T> ())
				return tf.gameObject.AddComponent<T> ();
			else
				return tf.Get<T> ();
		}

		public static T GetComponentInParent<T> (this Transform tf, bool includeInactive) where T : Component
		{
			// The search starts at the parent, so a T on this object itself is never returned.
			// When includeInactive is false, the walk stops with null at the first inactive
			// ancestor, even if an object higher up has a T.
			var parent = tf.parent;
			if (parent != null)
			{
				if (includeInactive || parent.gameObject.activeInHierarchy)
				{
					var component = parent.GetComponent<T> ();
					return (component != null) ? component : parent.GetComponentInParent<T> (includeInactive);
				}
			}
			return null;
		}

		public static string GetFullName (this Transform tf)
		{
			// Recurses to the root first, so Button under Panel under the root Canvas gives
			// "Canvas.Panel.Button".
			return (tf.parent == null) ? tf.name : tf.parent.GetFullName () + "." + tf.name;
		}

		public static GameObject FindGameObject (this Transform tf, string name)
		{
			var t = tf.Find (name);
			return (t == null) ? null : t.gameObject;
		}

		public static void ToggleActive (this Transform tf)
		{
			bool active = !tf.gameObject.activeSelf;
			tf.ToggleActive (active);
		}

		public static void ToggleActive (this Transform tf, bool active)
		{
			// A LockAnimation on this object or any ancestor blocks activation only; a request to
			// hide always goes through. Showing searches inactive objects too: the object itself is one.
			bool locked = 0 < tf.GetComponentsInParent<OrbitnProject.UI.LockAnimation> (active).Length;
			// When showing is blocked, SetActive(false) is still called, so an object that is
			// already visible gets hidden rather than left as it was.
			tf.gameObject.SetActive (active && !locked);
		}

		public static void ToggleItems (this IList<Transform> items, int index, bool onlyOne = false, bool reversed = false)
		{
			// Without onlyOne, items from index onward show and earlier ones hide. With four items
			// and index 2, items 0 and 1 hide and items 2 and 3 show; with onlyOne, item 2 shows
			// alone. reversed changes only the order of the calls, and an index past the end hides
			// every item.
			var range = Enumerable.Range (0, items.Count);
			((reversed) ? range.Reverse () : range).ForEach (i => items[i].ToggleActive ((onlyOne) ? index == i : index <= i));
		}

		public static List<string> GetAnimationNames (this Transform tf)
		{
			// Animator clip names come first, then legacy Animation state names, and each group is
			// sorted separately. Duplicates are kept, and the list is empty when neither component
			// is present.
			var ret = new List<string> ();
			var ac = tf.GetComponent<Animator> ();
			if (ac != null && ac.runtimeAnimatorController != null)
				ret.AddRange (ac.runtimeAnimatorController.animationClips.Select (c => c.name).OrderBy(n=>n));

			var au = tf.GetComponent<Animation> ();
			if(au!=null)
				ret.AddRange (au.Cast<AnimationState> ().Select (c => c.name).OrderBy(n=>n));
			return ret;
		}

		public static void SetLayer (this Transform tf, int layer)
		{
			// Reaches the object itself and all descendants, inactive ones too.
			tf.GetAll<Transform> ().ForEach (tfc => tfc.gameObject.layer = layer);
		}

		public static Quaternion LookRotation (this Transform tf, Vector3 targetPos)
		{
			// Faces from this object's world position toward targetPos, with world up. The
			// rotation is returned, not applied.
			Quaternion q = new Quaternion ();
			q.SetLookRotation (targetPos - tf.position);
			return q;
		}

		public static void ScaleAround (this Transform tf, Vector3 pivot, Vector3 scale)
		{
			var ps = tf.position;
			// The offset from the pivot and localScale are both multiplied by scale per axis. At
			// (4,0,0), with pivot (2,0,0) and scale (2,2,2), the object moves to (6,0,0) and
			// doubles in size.
			var pd = ps - pivot;
			tf.position = pivot + new Vector3 (pd.x * scale.x, pd.y * scale.y, pd.z * scale.z);
			tf.localScale = new Vector3 (tf.localScale.x * scale.x, tf.localScale.y * scale.y, tf.localScale.z * scale.z);
		}

		public static Vector3 GetCenterPosition (this Transform tf)
		{
			var cd = tf.GetComponent<Collider2D> ();
			if (cd != null)
			{
				// The ray runs from the bounds' lower corner along the diagonal for up to 1000
				// units and collects hits on any 2D collider, not only this one.
				var hit = Physics2D.RaycastAll (cd.bounds.min, cd.bounds.max - cd.bounds.min, 1000).Select (h => (Vector3) h.point);
				// Each axis averages the three smallest hit coordinates (all, when fewer), sorted
				// separately per axis, so the result need not be a point that was hit.
				var count = Mathf.Clamp (hit.Count (), 1, 3);
				return new Vector3 (hit.Select (v3 => v3.x).OrderBy (a => a).Take (3).Sum () / count, hit.Select (v3 => v3.y).OrderBy (a => a).Take (3).Sum () / count, hit.Select (v3 => v3.z).OrderBy (a => a).Take (3).Sum () / count);
			}
			return tf.position;
		}

		public static void SetRotationX (this Transform tf, float v)
		{
			// The other two angles come from Unity's conversion of the world rotation back to
			// Euler angles. They may differ from values set earlier while still describing the
			// same rotation.
			var ra = tf.rotation.eulerAngles;
			tf.rotation = Quaternion.Euler (v, ra.y, ra.z);
		}

		public static void SetRotationY (this Transform tf, float v)
		{
			var ra = tf.rotation.eulerAngles;
			tf.rotation = Quaternion.Euler (ra.x, v, ra.z);
		}

		public static void SetRotationZ (this Transform tf, float v)
		{
			var ra = tf.rotation.eulerAngles;
			tf.rotation = Quaternion.Euler (ra.x, ra.y, v);
		}

		// WorldPosition
		public static void SetPositionX (this Transform tf, float v)
		{
			// Vector3 is a struct returned by value, so the position is copied, edited and
			// assigned back; assigning tf.position.x directly would not compile.
			var pos = tf.position;
			pos.x = v;
			tf.position = pos;
		}

		public static void SetPositionY (this Transform tf, float v)
		{
			var pos = tf.position;
			pos.y = v;
			tf.position = pos;
		}

		public static void SetPositionZ (this Transform tf, float v)
		{
			var pos = tf.position;
			pos.z = v;
			tf.position = pos;
		}

		public static void AddPositionX (this Transform tf, float v)
		{
			var pos = tf.position;
			pos.x += v;
			tf.position = pos;
		}

		public static void AddPositionY (this Transform tf, float v)
		{
			var pos = tf.position;
			pos.y += v;
			tf.position = pos;
		}

		public static void AddPositionZ (this Transform tf, float v)
		{
			var pos = tf.position;
			pos.z += v;
			tf.position = pos;
		}

		public static void AddPosition (this Transform tf, Vector3 v)
		{
			var pos = tf.position;
			pos += v;
			tf.position = pos;
		}

		// LocalPosition
		public static void SetLocalPositionX (this Transform tf, float v)
		{
			// The same pattern, applied to localPosition, which is relative to the parent rather
			// than world space.
			var pos = tf.localPosition;
			pos.x = v;
			tf.localPosition = pos;
		}

		public static void SetLocalPositionY (this Transform tf, float v)
		{
			var pos = tf.localPosition;
			pos.y = v;
			tf.localPosition = pos;
		}

		public static void SetLocalPositionZ (this Transform tf, float v)
		{
			var pos = tf.localPosition;
			pos.z = v;
			tf.localPosition = pos;
		}

		public static void AddLocalPositionX (this Transform tf, float v)
		{
			var pos = tf.localPosition;
			pos.x += v;
			tf.localPosition = pos;
		}

		public static void AddLocalPositionY (this Transform tf, float v)
		{
			var pos = tf.localPosition;
			pos.y += v;
			tf.localPosition = pos;
		}

		public static void AddLocalPositionZ (this Transform tf, float v)
		{
			var pos = tf.localPosition;
			pos.z += v;
			tf.localPosition = pos;
		}

		public static void AddLocalPosition (this Transform tf, Vector3 v)
		{
			var pos = tf.localPosition;
			pos += v;
			tf.localPosition = pos;
		}

		// LocalScale
		public static void SetLocalScaleX (this Transform tf, float v)
		{
			var pos = tf.localScale;
			pos.x = v;
			tf.localScale = pos;
		}
		public static void SetLocalScaleY (this Transform tf, float v)
		{
			var pos = tf.localScale;
			pos.y = v;
			tf.localScale = pos;
		}
		public static void SetLocalScaleZ (this Transform tf, float v)
		{
			var pos = tf.localScale;
			pos.z = v;
			tf.localScale = pos;
		}

		public static void AddLocalScaleX (this Transform tf, float v)
		{
			var pos = tf.localScale;
			pos.x += v;
			tf.localScale = pos;
		}
		public static void AddLocalScaleY (this Transform tf, float v)
		{
			var pos = tf.localScale;
			pos.y += v;
			tf.localScale = pos;
		}
		public static void AddLocalScaleZ (this Transform tf, float v)
		{
			var pos = tf.localScale;
			pos.z += v;
			tf.localScale = pos;
		}
		/// <summary>
		/// Adds per component, unlike ScaleAround, which multiplies: (1,1,1) plus (0.5,0,0) gives
		/// (1.5,1,1).
		/// </summary>
		public static void AddLocalScale (this Transform tf, Vector3 v)
		{
			var pos = tf.localScale;
			pos += v;
			tf.localScale = pos;
		}
	}
}
