using System;
using UnityEngine;

namespace Qualetro
{
	public class LoadingController : LoadingControllerBase
	{
		[SerializeField]
		private UITweener animMask;
		[SerializeField]
		private UIWidget widLoading;
		private Action callback;

		private void Awake()
		{
			EventDelegate.Add(this.animMask.onFinished, this.OnAnimFinished);
		}

		/// <summary>
		/// Plays the mask in; the loading widget shows once it has, then callback runs.
		/// </summary>
		public void Open(Action callback = null)
		{
			this.callback = callback;
			this.state = LoadingState.Opening;
			base.gameObject.SetActive(true);
			this.animMask.PlayForward();
		}

		/// <summary>
		/// Hides the loading widget and plays the mask out, then callback runs.
		/// </summary>
		public void Close(Action callback = null)
		{
			this.callback = callback;
			this.state = LoadingState.Closing;
			this.widLoading.gameObject.SetActive(false);
			this.animMask.PlayReverse();
		}

		private void OnAnimFinished()
		{
			if (this.state == LoadingState.Opening)
			{
				this.state = LoadingState.Opened;
				this.widLoading.gameObject.SetActive(true);
			}
			else if (this.state == LoadingState.Closing)
			{
				this.state = LoadingState.Closed;
			}
			Action action = this.callback;
			this.callback = null;
			if (action != null)
			{
				action();
			}
		}
	}
}
