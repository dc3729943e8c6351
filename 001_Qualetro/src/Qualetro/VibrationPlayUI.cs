/*
 * Vibrates the device when a chosen trigger fires: a lifecycle callback, a pointer handler, a
 * Toggle or Slider value change, or a UITweener finishing. Each trigger routes to Play, which
 * checks the setting, cancels any pending delayed call, and either vibrates at once or after
 * eventDelay. _Play can then chain repeatAmount further vibrations, each repeatDuration apart.
 * delayCall holds one pending call at a time, so a new Play or OnDestroy stops it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Qualetro
{
	[AddComponentMenu("Qualetro/VibrationPlayUI")]
	public class VibrationPlayUI : MonoBehaviour
	{
		public enum Trigger
		{
			None = 0,
			OnClick = 1,
			OnMouseOver = 2,
			OnMouseOut = 3,
			OnPress = 4,
			OnRelease = 5,
			OnChange = 11,
			OnAwake = 21,
			OnStart = 22,
			OnEnable = 23,
			OnDisable = 24,
			OnUITweenEnd = 31
		}

		[Space]
		[SerializeField]
		private VibrationStyle target;

		[Space]
		[SerializeField]
		private Trigger trigger;

		[SerializeField]
		private bool passCheckEnabled;

		[SerializeField]
		private float eventDelay;

		[Space]
		[SerializeField]
		private bool repeat;

		[SerializeField]
		private float repeatDuration;

		[SerializeField]
		private int repeatAmount;

		[Space]
		[SerializeField]
		private bool checkChangedValue;

		[SerializeField]
		private bool changedValueBool;

		[SerializeField]
		private float changedValueFloat;

		[Space]
		[SerializeField]
		private UITweener uiTween;

		private bool isOver;

		private Task delayCall;

		private int repeatCount;

		/// <summary>
		/// Values 1 to 5 (OnClick through OnRelease) count as touch actions; None and values from
		/// OnChange upward do not.
		/// </summary>
		private bool isTouchAction => trigger > Trigger.None && trigger < Trigger.OnChange;

		/// <summary>
		/// Touch triggers also need the component to be active and enabled, while lifecycle
		/// triggers skip that check.
		/// </summary>
		private bool canPlay => VibrationControl.enabled && (!isTouchAction || isActiveAndEnabled);

		public void Play()
		{
			if (!canPlay)
			{
				return;
			}
			KillDelayCall();
			// Without passCheckEnabled, or with at least one UICamera enabled, the vibration is
			// immediate; otherwise it waits eventDelay.
			if (!passCheckEnabled || UICamera.EnabledCount > 0)
			{
				_Play();
				return;
			}
			delayCall = Task.Delay(eventDelay, _Play);
		}

		private void _Play()
		{
			VibrationControl.Vibrate(target);
			repeatCount = 0;
			if (repeat)
			{
				Repeat();
			}
		}

		private void Repeat()
		{
			// Example: repeatAmount 3 gives the first vibration plus three repeats, four in all,
			// as repeatCount climbs 1, 2, 3 before this check stops it.
			if (repeatCount >= repeatAmount)
			{
				return;
			}
			repeatCount++;
			// Overwriting delayCall lets KillDelayCall stop the pending repeat as well.
			delayCall = Task.Delay(repeatDuration, () =>
			{
				VibrationControl.Vibrate(target);
				Repeat();
			});
		}

		private void OnDestroy()
		{
			KillDelayCall();
		}

		private void KillDelayCall()
		{
			if (delayCall != null)
			{
				delayCall.Stop();
				delayCall = null;
			}
		}

		private void Awake()
		{
			if (trigger == Trigger.OnAwake)
			{
				Play();
			}
		}

		private void Start()
		{
			StartCoroutine(DoLazyStart());
		}

		private IEnumerator DoLazyStart()
		{
			// Waits one frame before acting on OnStart or wiring listeners.
			yield return null;
			if (trigger == Trigger.OnStart)
			{
				Play();
			}
			if (trigger == Trigger.OnChange)
			{
				// Only a Toggle or a Slider gets a listener; any other Selectable, or none at all,
				// leaves OnChange silent.
				switch (GetComponent<Selectable>())
				{
					case Toggle toggle:
						toggle.onValueChanged.AddListener((_) => OnChangeBool());
						break;
					case Slider slider:
						slider.onValueChanged.AddListener((_) => OnChangeFloat());
						break;
				}
			}
			if (trigger == Trigger.OnUITweenEnd && uiTween != null)
			{
				EventDelegate.Add(uiTween.onFinished, OnTweenFinished);
			}
		}

		private void OnEnable()
		{
			if (trigger == Trigger.OnEnable)
			{
				Play();
			}
		}

		private void OnDisable()
		{
			if (trigger == Trigger.OnDisable)
			{
				Play();
			}
		}

		private void OnHover(bool isOver)
		{
			// OnMouseOut plays only when the pointer was over before, which the isOver field
			// tracks and updates just after this check.
			if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && this.isOver && trigger == Trigger.OnMouseOut))
			{
				Play();
			}
			this.isOver = isOver;
		}

		private void OnPress(bool isPressed)
		{
			if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))
			{
				Play();
			}
		}

		private void OnClick()
		{
			if (trigger == Trigger.OnClick)
			{
				Play();
			}
		}

		private void OnSelect(bool isSelected)
		{
		}

		private void OnChangeBool()
		{
			if (!checkChangedValue || GetComponent<Toggle>().isOn == changedValueBool)
			{
				Play();
			}
		}

		private void OnChangeFloat()
		{
			// Uses exact float equality, so the slider value must match changedValueFloat
			// precisely.
			if (!checkChangedValue || GetComponent<Slider>().value.Equals(changedValueFloat))
			{
				Play();
			}
		}

		private void OnTweenFinished()
		{
			if (trigger == Trigger.OnUITweenEnd)
			{
				Play();
			}
		}
	}
}
