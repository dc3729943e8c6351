/*
 * Plays a SpriteAnimation repeatedly, each time after a random wait: Awake starts the first wait,
 * and each time the animation ends the renderer can be hidden before the next wait begins.
 */
using UnityEngine;

namespace Qualetro {
	public class SpriteAnimationRandomPlay : MonoBehaviour {
		public SpriteAnimation spriteAnimation { get { return anim; } }
		public SpriteRenderer target { get { return anim.GetComponent<SpriteRenderer>(); } }

		[SerializeField]
		private SpriteAnimation anim;

		[Space]
		[SerializeField]
		private float startDelay;
		[Space]
		[SerializeField]
		private float delayRangeMin, delayRangeMax;

		[Space]
		[SerializeField]
		private bool disableOnEnd;

		private Task delayCall;

		private void Awake() {
			anim.onEnd.AddListener(OnEnd);
			Play();
		}

		private void OnDestroy() {
			KillDelayCall();
		}

		private void KillDelayCall() {
			if (delayCall != null) {
				delayCall.Stop();
				delayCall = null;
			}
		}

		public void Play() {
			// Cancelling any pending wait first keeps at most one play scheduled, so calling Play
			// again restarts the wait.
			KillDelayCall();
			var sec = Random.Range(delayRangeMin, delayRangeMax);
			delayCall = Task.Delay(sec, () => anim.Play(), () => delayCall = null);
		}

		private void OnEnd() {
			// The renderer stays disabled once hidden, because nothing here enables it again.
			if (disableOnEnd) target.enabled = false;
			Play();
		}
	}
}
