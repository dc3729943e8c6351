/*
 * Base for tweens that move one axis of a transform. OnUpdate lerps from toward to and writes
 * through the virtual value, which subclasses override to read and write that axis of the
 * position.
 */
using UnityEngine;

namespace Qualetro
{
	public class TweenPositionProp : UITweener
	{
		public Transform cachedTransform
		{
			get
			{
				// Filled on first use when it is read before Awake has run.
				if (this.mTrans == null)
				{
					this.mTrans = base.transform;
				}
				return this.mTrans;
			}
		}

		public virtual float value { get; set; } = 0f;

		[ContextMenu("Set 'From' to current value")]
		public override void SetStartToCurrentValue()
		{
			this.from = this.value;
		}

		[ContextMenu("Set 'To' to current value")]
		public override void SetEndToCurrentValue()
		{
			this.to = this.value;
		}

		[ContextMenu("Assume value of 'From'")]
		private void SetCurrentValueToStart()
		{
			this.value = this.from;
		}

		[ContextMenu("Assume value of 'To'")]
		private void SetCurrentValueToEnd()
		{
			this.value = this.to;
		}

		private void Awake()
		{
			this.mRect = base.GetComponent<UIRect>();
			this.mTrans = base.transform;
		}

		protected override void OnUpdate(float factor, bool isFinished)
		{
			// Unclamped, so an easing curve that overshoots 0..1 carries the axis past from or to.
			this.value = Mathf.LerpUnclamped(this.from, this.to, factor);
		}

		public float from;

		public float to;

		[HideInInspector]
		public bool worldSpace;

		protected Transform mTrans;

		protected UIRect mRect;

		protected Vector3 cachedVector;
	}
}
