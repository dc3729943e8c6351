/*
 * Keeps the enter and exit durations and the callback set by the latest Enter or Exit. Subclasses
 * invoke that callback through OnFinished.
 */
using System;
using UnityEngine;

namespace Qualetro
{
	public class TranstionControllerBase : MonoBehaviour
	{
		[Space]
		[SerializeField]
		protected float enterDuration;
		[SerializeField]
		protected float exitDuration;

		protected Action onFinished;

		public virtual void ToggleVisible(bool visible)
		{
		}

		public virtual void Enter(Action onFinished = null)
		{
			this.onFinished = onFinished;
		}

		public virtual void Exit(Action onFinished = null)
		{
			this.onFinished = onFinished;
		}

		protected void OnFinished()
		{
			Action action;
			// Copies the field before the null check, so the check and the call use the same
			// delegate.
			if ((action = onFinished) != null)
				action();
		}
	}
}
