/*
 * Plays a toast's animation from a reset rotation and scale, and starts a task that plays the
 * configured sound effect. Stop halts both and puts the transform back to the position recorded by
 * the most recent Show.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Qualetro
{
	public class ToastMessageAnim : ToastMessage
	{
		[SerializeField]
		[Header("앱시작1 사운드사용시 Space 주석")]
		[Space]
		private AnimationEndListener anim;
		[SerializeField]
		[Space]
		private Vector3 pos;
		[SerializeField]
		private string sound;
		private Task delayCall;

		public override void Show([Optional] Action onEnded)
		{
			delayCall = new Task(() => { AudioToolkitUtil.PlaySFX(sound); });
			// Records the current local position so Stop can restore it.
			pos = gameObject.transform.localPosition;
			pos.y = transform.localPosition.y;
			gameObject.transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = pos;
			// Forwards the end of the animation to onEnded only when one was given.
			anim.PlayFromStart(() => { if (onEnded != null) onEnded(); });
			delayCall.Start();
		}


		public override void Stop()
		{
			anim.Stop();
			gameObject.transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = pos;
			delayCall.Stop();
		}
	}
}
