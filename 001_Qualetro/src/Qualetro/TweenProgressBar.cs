/*
 * Animates the value of a sibling UIProgressBar between from and to as an NGUI tween. The Begin
 * overloads take explicit ends, start from the bar's current value, or derive the duration from a
 * speed. OnUpdate lerps the bar, and whenever the component is disabled OnDisable calls the bar's
 * onDragFinished.
 */
using System;
using UnityEngine;

namespace Qualetro
{
	[RequireComponent(typeof(UIProgressBar))]
	[AddComponentMenu("NGUI/Tween/Tween ProgressBar")]
	public class TweenProgressBar : UITweener
	{
		public float value
		{
			get
			{
				return this.slider.value;
			}
			set
			{
				// Records the new value as from and stops the tween, which also runs OnDisable.
				this.from = value;
				this.slider.value = value;
				base.enabled = false;
			}
		}

		public static TweenProgressBar Begin(GameObject go, float duration, float from, float to)
		{
			TweenProgressBar tweenProgressBar = UITweener.Begin<TweenProgressBar>(go, duration);
			tweenProgressBar.from = from;
			tweenProgressBar.to = to;
			if (duration <= 0f)
			{
				tweenProgressBar.Sample(1f, true);
				tweenProgressBar.enabled = false;
			}
			return tweenProgressBar;
		}

		public static TweenProgressBar Begin(GameObject go, float duration, float to)
		{
			TweenProgressBar tweenProgressBar = UITweener.Begin<TweenProgressBar>(go, duration);
			tweenProgressBar.from = tweenProgressBar.slider.value;
			tweenProgressBar.to = to;
			if (duration <= 0f)
			{
				tweenProgressBar.Sample(1f, true);
				tweenProgressBar.enabled = false;
			}
			return tweenProgressBar;
		}

		public static TweenProgressBar Begin(UIProgressBar slider, float duration, float to)
		{
			TweenProgressBar tweenProgressBar = UITweener.Begin<TweenProgressBar>(slider.gameObject, duration);
			tweenProgressBar.from = slider.value;
			tweenProgressBar.to = to;
			if (duration <= 0f)
			{
				tweenProgressBar.Sample(1f, true);
				tweenProgressBar.enabled = false;
			}
			return tweenProgressBar;
		}

		public static TweenProgressBar Begin(UIProgressBar slider, float to, float speed, float maxDuration)
		{
			// Duration is distance over speed, then capped: 0.2 to 0.8 at speed 0.5 takes 1.2 s,
			// cut to 1 s when maxDuration is 1.
			float uncappedDuration = Mathf.Abs(slider.value - to) / speed;
			TweenProgressBar tweenProgressBar = TweenProgressBar.Begin(slider, Mathf.Min(uncappedDuration, maxDuration), to);
			return tweenProgressBar;
		}

		private void Awake()
		{
			this.slider = base.GetComponent<UIProgressBar>();
			// Without a bar the component logs and disables itself, so the tween does not advance.
			if (this.slider == null)
			{
				Debug.LogError("No UISlider attached", this);
				base.enabled = false;
			}
		}

		/// <summary>
		/// Any stop, the tween's own end and the forced ones in Begin and the value setter, calls
		/// OnFinished on the bar once.
		/// </summary>
		private void OnDisable()
		{
			this.slider.onDragFinished?.Invoke();
		}

		protected override void OnUpdate(float factor, bool isFinished)
		{
			// Mathf.Lerp clamps the factor, so an overshooting curve holds the bar at from or to.
			this.slider.value = Mathf.Lerp(this.from, this.to, factor);
		}

		/// <summary>
		/// Range only limits the inspector field; Begin can still assign any float.
		/// </summary>
		[Range(0f, 1f)]
		public float from = 0f;

		[Range(0f, 1f)]
		public float to = 1f;

		[SerializeField]
		private UIProgressBar slider;
	}
}
