/*
 * Animates a sibling UISlider's value toward a target as an NGUI tween. OnUpdate lerps the slider,
 * and OnDisable reports every stop through onDragFinished.
 */
using System;
using UnityEngine;

namespace Qualetro
{
	[RequireComponent(typeof(UISlider))]
	[AddComponentMenu("NGUI/Tween/Tween Slider")]
	public class TweenSlider : UITweener
	{
		public float value
		{
			get
			{
				return this.slider.value;
			}
			set
			{
				// Sets the slider directly and stops any running tween; from keeps the value as
				// the new start.
				this.from = value;
				this.slider.value = value;
				base.enabled = false;
			}
		}

		public static TweenSlider Begin(UISlider slider, float duration, float value)
		{
			TweenSlider tweenSlider = UITweener.Begin<TweenSlider>(slider.gameObject, duration);
			tweenSlider.from = slider.value;
			tweenSlider.to = value;
			// A duration of zero or below writes the target at once and disables the tween, which
			// fires OnDisable.
			if (duration <= 0f)
			{
				tweenSlider.Sample(1f, true);
				tweenSlider.enabled = false;
			}
			return tweenSlider;
		}

		public static TweenSlider Begin(UISlider slider, float value, float speed, float maxDuration)
		{
			// Speed is in value units per second: moving from 0.9 to 0.3 at speed 2 takes 0.3 s
			// unless maxDuration is smaller.
			TweenSlider tweenSlider = TweenSlider.Begin(slider, Mathf.Min(Mathf.Abs(slider.value - value) / speed, maxDuration), value);
			return tweenSlider;
		}

		private void Awake()
		{
			this.slider = base.GetComponent<UISlider>();
			if (this.slider == null)
			{
				Debug.LogError("No UISlider attached", this);
				base.enabled = false;
			}
		}

		/// <summary>
		/// Every stop, the tween's own end or an early one, calls OnFinished on the slider once.
		/// </summary>
		private void OnDisable()
		{
			this.slider.onDragFinished?.Invoke();
		}

		protected override void OnUpdate(float factor, bool isFinished)
		{
			this.slider.value = Mathf.Lerp(this.from, this.to, factor);
		}

		[Range(0f, 1f)]
		public float from = 0f;

		[Range(0f, 1f)]
		public float to = 1f;

		[SerializeField]
		private UISlider slider;
	}
}
