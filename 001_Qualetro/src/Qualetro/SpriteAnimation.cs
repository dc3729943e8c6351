using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Qualetro {
	/// <summary>
	/// Shows its frames one after another on the SpriteRenderer beside it, each for its duration, and runs onEnd after the last.
	/// </summary>
	[RequireComponent(typeof(SpriteRenderer))]
	public class SpriteAnimation : MonoBehaviour {
		[SerializeField]
		private List<SpriteAnimationInfo> frames = new List<SpriteAnimationInfo>();

		public UnityEvent onEnd = new UnityEvent();

		private SpriteRenderer target;
		private int index;
		private float elapsed;
		private bool playing;

		public void Play() {
			target = GetComponent<SpriteRenderer>();
			index = 0;
			elapsed = 0f;
			playing = frames.Count > 0;
			if (playing) {
				target.enabled = true;
				target.sprite = frames[0].frame;
			}
		}

		private void Update() {
			if (!playing) return;
			elapsed += Time.deltaTime;
			while (playing && elapsed >= frames[index].duration) {
				elapsed -= frames[index].duration;
				if (++index < frames.Count) {
					target.sprite = frames[index].frame;
				} else {
					playing = false;
					onEnd.Invoke();
				}
			}
		}
	}
}
