/*
 * Tweens only the x coordinate of the transform, in local or world space as worldSpace selects.
 */
using UnityEngine;

namespace Qualetro
{
	[AddComponentMenu("NGUI/Tween/Tween Position X")]
	public class TweenPositionX : TweenPositionProp
	{
		public override float value
		{
			get
			{
				return this.worldSpace ? this.mTrans.position.x : this.mTrans.localPosition.x;
			}
			set
			{
				// Reads the whole vector and writes it back with only x changed, so y and z keep
				// whatever other code set.
				this.cachedVector = this.worldSpace ? this.mTrans.position : this.mTrans.localPosition;
				this.cachedVector.x = value;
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

		public static TweenPositionX Begin(GameObject go, float duration, float pos)
		{
			TweenPositionX tweenPositionX = UITweener.Begin<TweenPositionX>(go, duration);
			// Reads the local x and leaves worldSpace as it was, so a tween reused through
			// UITweener.Begin keeps its earlier space setting.
			tweenPositionX.from = tweenPositionX.mTrans.localPosition.x;
			tweenPositionX.to = pos;
			// A zero or negative duration places x at pos immediately and stops the tween.
			if (duration <= 0f)
			{
				tweenPositionX.Sample(1f, true);
				tweenPositionX.enabled = false;
			}
			return tweenPositionX;
		}

		public static TweenPositionX Begin(GameObject go, float duration, float pos, bool worldSpace)
		{
			TweenPositionX tweenPositionX = UITweener.Begin<TweenPositionX>(go, duration);
			tweenPositionX.worldSpace = worldSpace;
			tweenPositionX.from = (worldSpace ? tweenPositionX.mTrans.position.x : tweenPositionX.mTrans.localPosition.x);
			tweenPositionX.to = pos;
			if (duration <= 0f)
			{
				tweenPositionX.Sample(1f, true);
				tweenPositionX.enabled = false;
			}
			return tweenPositionX;
		}
	}
}
