using UnityEngine;

namespace Essential.CascadeWindow
{
	public static class CascadeExtension
	{
		/// <summary>
		/// The first T on the transform or below it, inactive objects included.
		/// </summary>
		public static T GetComponentInChildrenExtend<T>(this Transform transform) where T : Component
		{
			return transform.GetComponentInChildren<T>(true);
		}
	}
}
