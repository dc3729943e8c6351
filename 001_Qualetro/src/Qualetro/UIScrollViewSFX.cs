/*
 * Plays a sound each time a different list item reaches a pivot in a scroll view. Init supplies
 * the items and the item now at the pivot, enables each axis whose range is positive, and starts a
 * single polling coroutine. Every frame, that coroutine checks whether the current item is still
 * in range. If it is not, it makes the first in-range item current and plays.
 */
using System.Collections.Generic;
using Qualetro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Qualetro
{
	public sealed class UIScrollViewSFX : AudioToolkitPlayBase
	{
		[SerializeField]
		private Transform pivot;

		[SerializeField]
		private float rangeH;

		[SerializeField]
		private float rangeV;

		private List<Transform> itemList;
		private Transform prevItem;
		private Transform currItem;
		private bool checkH;
		private bool checkV;
		private Coroutine update;

		private void Awake()
		{
			checkH = false;
			checkV = false;
		}

		public void Init(List<Transform> itemList, Transform item)
		{
			this.itemList = itemList;
			prevItem = item;
			currItem = item;
			// A range of zero or less disables that axis; with both disabled, nothing is ever in
			// range and no sound plays.
			checkH = rangeH > 0f;
			checkV = rangeV > 0f;

			// Repeated Init calls swap the list and item but keep the one running coroutine.
			if (update == null)
			{
				update = StartCoroutine(DoUpdate());
			}
		}

		private System.Collections.IEnumerator DoUpdate()
		{
			while (true)
			{
				if (currItem != null && !currItem.Equals(null))
				{
					if (currItem.gameObject.activeInHierarchy)
					{
						var check = IsInTarget(currItem);
						if (!check)
						{
							// The item at the pivot has left it: the sound is for the next one to reach it.
							var next = itemList.Find(IsInTarget);
							// check stays true when no item is in range, so leaving the pivot with
							// nothing arriving is silent.
							check = next == null;
							if (next != null)
							{
								prevItem = currItem;
								currItem = next;
							}
						}

						if (checkH)
						{
							if (!check)
							{
								PlayDelay();
							}
						}

						if (checkV)
						{
							if (!check)
							{
								PlayDelay();
							}
						}
					}
				}

				yield return null;
			}
		}

		private bool IsInTarget(Transform item)
		{
			if (IsInRangeH(item)) return true;
			if (IsInRangeV(item)) return true;
			return false;
		}

		private bool IsInRangeH(Transform item)
		{
			if (!checkH) return false;
			
			// Uses world positions. Example: pivot x 0, item x 0.3 and rangeH 0.5 is in range; a
			// distance exactly equal to rangeH is out.
			var distance = Mathf.Abs(pivot.position.x - item.position.x);
			var result = distance < rangeH;
			
			this.Log($"{item.gameObject.name}, isInRangeH, pivot position x:{pivot.position.x}, target position x:{item.position.x}, distance:{distance}, in range ? :{result}");
			
			return result;
		}

		private bool IsInRangeV(Transform item)
		{
			if (!checkV) return false;
			
			var distance = Mathf.Abs(pivot.position.y - item.position.y);
			var result = distance < rangeV;
			
			this.Log($"{item.gameObject.name}, isInRangeV, pivot position y:{pivot.position.y}, target position y:{item.position.y}, distance:{distance}, in range ? :{result}");
			
			return result;
		}
	}
}
