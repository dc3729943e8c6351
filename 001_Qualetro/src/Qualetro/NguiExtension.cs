using System.Collections;

namespace Qualetro
{
	/// <summary>
	/// The project's members on NGUI types: a tween's play as a Task, a widget's fade by a colour
	/// tween, and the count of enabled UI cameras.
	/// </summary>
	public static class NguiExtension
	{
		extension(UITweener tween)
		{
			/// <summary>
			/// Done when the play started by PlayForward ends.
			/// </summary>
			public Task openningTask => NguiExtension.WhilePlaying(tween);

			/// <summary>
			/// Done when the play started by PlayReverse ends.
			/// </summary>
			public Task closingTask => NguiExtension.WhilePlaying(tween);
		}

		extension(UICamera)
		{
			public static int EnabledCount => UICamera.list.Count;
		}

		public static Task PlayForwardTask(this UITweener tween)
		{
			tween.PlayForward();
			return tween.openningTask;
		}

		/// <summary>
		/// Gives target the tween's start colour, keeping target's alpha.
		/// </summary>
		public static void SetInitSpriteColor(this TweenColor tween, UIWidget target)
		{
			target.color = tween.from.WithA(target.alpha);
		}

		/// <summary>
		/// Fades target, in its own colour, from one alpha to another over duration (at once when it
		/// is 0) with the colour tween on target's object (this one when it sits there), taking this
		/// tween's method and the settings given; onFinished runs at the end.
		/// </summary>
		public static void Play(this TweenColor tween, float from, float to, UIWidget target, float duration, bool loop, System.Action onFinished, UnityEngine.AnimationCurve curve, bool ignoreTimeScale, UnityEngine.GameObject eventReceiver, bool steeperCurves)
		{
			TweenColor fade = UITweener.Begin<TweenColor>(target.gameObject, duration);
			fade.from = target.color.WithA(from);
			fade.to = target.color.WithA(to);
			fade.method = tween.method;
			fade.style = loop ? UITweener.Style.Loop : UITweener.Style.Once;
			fade.animationCurve = curve ?? fade.animationCurve;
			fade.ignoreTimeScale = ignoreTimeScale;
			fade.eventReceiver = eventReceiver;
			fade.steeperCurves = steeperCurves;
			if (onFinished != null)
			{
				EventDelegate.Add(fade.onFinished, () => onFinished(), true);
			}
			if (duration <= 0f)
			{
				fade.Sample(1f, true);
				fade.enabled = false;
			}
		}

		private static Task WhilePlaying(UITweener tween)
		{
			return new Task(NguiExtension.WaitWhileEnabled(tween)).Start();
		}

		// A looping tween has no end: its task is done at once.
		private static IEnumerator WaitWhileEnabled(UITweener tween)
		{
			while (tween != null && tween.enabled && tween.style == UITweener.Style.Once)
			{
				yield return null;
			}
		}
	}
}
