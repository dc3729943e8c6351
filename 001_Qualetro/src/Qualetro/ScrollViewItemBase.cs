/*
 * Shifts a scroll-list item's child visuals sideways in steps of 1920 units, keeping each child's
 * starting local position so every move is applied from that origin instead of building up. Init
 * records the children and their positions and must run before any move. It also reads an optional
 * marker's x position as the move limit and hides the marker. Data, scale and focus hooks are left
 * for subclasses to override.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	public abstract class ScrollViewItemBase : MonoBehaviour
	{
		public class DataBase
		{
			public int dataId;
		}

		[System.NonSerialized]
		[HideInInspector]
		public int wrapIndex = 0;

		[Space(10)]
		[SerializeField] Transform moveLimitMark = null;

		public DataBase data { get; protected set; }
		protected ScrollViewListBase scrollView;
		
		List<Transform> children;
		List<Vector3> childrenOriginLocalPos;

		/// <summary>
		/// Default limit of 2304, used when no marker is assigned.
		/// </summary>
		float moveLimit = 1920f * 1.2f;
		float curMoveX = 0f;

		public void Init(int wrapIndex, ScrollViewListBase scrollView)
		{
			this.wrapIndex = wrapIndex;
			this.scrollView = scrollView;

			children = new List<Transform>();
			childrenOriginLocalPos = new List<Vector3>();

			var count = transform.childCount;
			for (var i = 0; i < count; i++)
			{
				var child = transform.GetChild(i);
				children.Add(child);
				childrenOriginLocalPos.Add(child.localPosition);
			}

			if (moveLimitMark != null)
			{
				moveLimit = moveLimitMark.localPosition.x;
				moveLimitMark.gameObject.SetActive(false);
			}
		}

		public virtual void OnBeforeDestroy()
		{
		}

		public int GetDataId()
		{
			// Returns -1 when no data has been set.
			return data == null ? -1 : data.dataId;
		}

		public void SetBaseData(DataBase data)
		{
			this.data = data;
		}

		public virtual void SetData(DataBase data)
		{
			this.data = data;
		}

		public virtual void SetScale(float scale)
		{
		}

		public virtual Transform GetScaleTarget()
		{
			return null;
		}

		public virtual void SetFocus(bool focus)
		{
		}

		public void MoveVisualToLeft(float rate)
		{
			MoveVisual(-1920f * rate);
		}

		public void MoveVisualToRight(float rate)
		{
			MoveVisual(1920f * rate);
		}

		protected virtual void MoveVisual(float distance)
		{
			// For example, moving left by a rate of 1.1 from 0 gives -2112, which is below -1920,
			// so the next branch wraps it to -192 and places the children 1920 units right of
			// their origin.
			curMoveX += distance;

			if (curMoveX > 0)
			{
				curMoveX -= 1920f;
				for(var i = 0; i < children.Count; i++)
				{
					// Resetting to the origin first makes the offset absolute rather than adding
					// to the last move.
					children[i].localPosition = childrenOriginLocalPos[i];
					Move(children[i], moveLimit, -1920f);
				}
			}
			else if (curMoveX < -1920)
			{
				curMoveX += 1920f;
				for(var i = 0; i < children.Count; i++)
				{
					children[i].localPosition = childrenOriginLocalPos[i];
					Move(children[i], 0, 1920f);
				}
			}
			else
			{
				for (var i = 0; i < children.Count; i++)
				{
					children[i].localPosition = childrenOriginLocalPos[i];
					Move(children[i], curMoveX, 0);
				}
			}
		}

		private void Move(Transform target, float distance, float offset)
		{
			var pos = target.localPosition;
			pos.x += distance + offset;
			target.localPosition = pos;
		}
	}
}
