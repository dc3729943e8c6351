/*
 * Shows or hides a sprite with a color tween, and the sprite starts fully transparent. Enter and
 * Exit store the caller's callback through the base class, then run the tween over their
 * configured duration. They pass the base's OnFinished to the tween so the stored callback can
 * run.
 */
using System;
using UnityEngine;

namespace Qualetro
{
	public class TranstionController : TranstionControllerBase
	{
		[SerializeField]
		[Space]
		private TweenColor tweenColor;
		private UISprite sprite;

		private void Awake()
		{
			// Clears the alpha at startup so the sprite begins invisible until a tween plays.
			sprite = GetComponent<UISprite>();
			Color color = sprite.color;
			color.a = 0f;
			sprite.color = color;
		}


		public override void ToggleVisible(bool visible)
		{
			// Uses a zero duration, unlike Enter and Exit, and passes no finish callback.
			if (visible)
				tweenColor.Play(1f, 0f, sprite, 0f, false, null, null, true, null, false);
			else
				tweenColor.Play(0f, 1f, sprite, 0f, false, null, null, true, null, false);
		}

		public override void Enter(Action onFinished = null)
		{
			// A zero duration skips the tween and calls the callback at once, leaving the base's
			// stored callback unchanged.
			if (enterDuration == 0f)
			{
				if (onFinished != null)
					onFinished();
			}
			else
			{
				tweenColor.SetInitSpriteColor(sprite);
				base.Enter(onFinished ?? delegate
				{
				});
				tweenColor.Play(0f, 1f, sprite, enterDuration, false, OnFinished, null, true, null, false);
			}
		}

		public override void Exit(Action onFinished = null)
		{
			if (exitDuration == 0f)
			{
				if (onFinished != null)
					onFinished();
			}
			else
			{
				tweenColor.SetInitSpriteColor(sprite);
				base.Exit(onFinished ?? delegate
				{
				});
				tweenColor.Play(1f, 0f, sprite, exitDuration, false, OnFinished, null, true, null, false);
			}
		}
	}
}
