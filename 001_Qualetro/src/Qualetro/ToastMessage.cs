/*
 * Shows a message by activating its object. Stop hides it, marks it ended and runs the callback
 * given to Show.
 */
using System;
using UnityEngine;

namespace Qualetro
{
	public class ToastMessage : UnityEngine.MonoBehaviour
	{
		[UnityEngine.Space]
		[SerializeField]
		private UILabel lblMessage;
		[UnityEngine.Space]
		[SerializeField]
		private float _height;
		protected Action onEnded;

		public bool isEnded
		{
			get;
			protected set;
		}

		public void SetMessage(string message)
		{
			lblMessage.text = message;
		}

		public virtual void Show(Action onEnded = null)
		{
			this.onEnded = onEnded;
			isEnded = false;
			gameObject.SetActive(true);
		}

		public virtual void Stop()
		{
			isEnded = true;
			gameObject.SetActive(false);
			Action action = onEnded;
			// The field is cleared before the call, so a second Stop invokes nothing and a
			// callback that calls Show keeps its new callback.
			onEnded = null;
			if (action != null)
				action();
		}
	}
}
