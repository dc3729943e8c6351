/*
 * Y-axis twin of the x tween, with the same Begin overloads and the same local or world choice
 * applied to the y coordinate.
 */
using UnityEngine;

namespace Qualetro
{
	[AddComponentMenu("NGUI/Tween/Tween Position Y")]
	public class TweenPositionY : TweenPositionProp
	{
		public override float value
		{
			get
			{
				return this.worldSpace ? this.mTrans.position.y : this.mTrans.localPosition.y;
			}
			set
			{
				// Copies the current position, swaps in y and assigns it back, because a Vector3
				// read from a transform is a copy and cannot be changed in place.
				this.cachedVector = this.worldSpace ? this.mTrans.position : this.mTrans.localPosition;
				this.cachedVector.y = value;
				if (this.worldSpace)
				{
					this.mTrans.position = this.cachedVector;
				}
				else
				{
					this.mTrans.localPosition = this.cachedVector;
				}
			}
		}

		public static TweenPositionY Begin(GameObject go, float duration, float pos)
		{
			TweenPositionY tweenPositionY = UITweener.Begin<TweenPositionY>(go, duration);
			tweenPositionY.from = tweenPositionY.mTrans.localPosition.y;
			tweenPositionY.to = pos;
			if (duration <= 0f)
			{
				tweenPositionY.Sample(1f, true);
				tweenPositionY.enabled = false;
			}
			return tweenPositionY;
		}

		public static TweenPositionY Begin(GameObject go, float duration, float pos, bool worldSpace)
		{
			TweenPositionY tweenPositionY = UITweener.Begin<TweenPositionY>(go, duration);
			tweenPositionY.worldSpace = worldSpace;
			// The start value is read in the same space the tween will write in, so there is no
			// jump at factor 0.
			tweenPositionY.from = (worldSpace ? tweenPositionY.mTrans.position.y : tweenPositionY.mTrans.localPosition.y);
			tweenPositionY.to = pos;
			if (duration <= 0f)
			{
				tweenPositionY.Sample(1f, true);
				tweenPositionY.enabled = false;
			}
			return tweenPositionY;
		}
	}
}
