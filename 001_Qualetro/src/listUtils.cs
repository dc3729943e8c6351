using System.Collections.Generic;
using UnityEngine;

public static class listUtils
{
	// Grows the list to count with copies of its last element, made beside it under the same parent.
	public static void GrowTo<T>(List<T> list, int count) where T : Component
	{
		while (list.Count < count)
		{
			T last = list[list.Count - 1];
			list.Add(Object.Instantiate<T>(last, last.transform.parent));
		}
	}
}
