using System.Collections;
using UnityEngine;

namespace Qualetro
{
	[AddComponentMenu("Qualetro/VibrationPlayUI")]
	public class VibrationPlayUI : MonoBehaviour
	{
		/// <summary>
		/// Unity saves enum fields by their number, so changing these values changes the trigger of
		/// saved components.
		/// </summary>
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

		private bool isTouchAction => default(bool);

		private bool canPlay => default(bool);

		public void Play()
		{
		}

		private void _Play()
		{
		}

		private void Repeat()
		{
		}

		private void OnDestroy()
		{
		}

		private void KillDelayCall()
		{
		}

		/// <summary>
		/// Unity calls these lifecycle methods by name; keep the exact names.
		/// </summary>
		private void Awake()
		{
		}

		private void Start()
		{
		}

		private IEnumerator DoLazyStart()
		{
			return null;
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		/// <summary>
		/// NGUI sends OnHover, OnPress, OnClick and OnSelect by name, so renaming them stops the
		/// calls.
		/// </summary>
		private void OnHover(bool isOver)
		{
		}

		private void OnPress(bool isPressed)
		{
		}

		private void OnClick()
		{
		}

		private void OnSelect(bool isSelected)
		{
		}

		private void OnChangeBool()
		{
		}

		private void OnChangeFloat()
		{
		}

		private void OnTweenFinished()
		{
		}
	}
}
