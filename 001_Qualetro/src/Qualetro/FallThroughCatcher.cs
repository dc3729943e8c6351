/*
 * Turns pointer, key and text messages that reach this object as the UI camera's fall-through
 * target into C# events that other code can subscribe to. Awake registers this object's GameObject
 * as that target. The private On* methods have no callers here and are reached by message name;
 * each copies the matching event to a local and raises it. OnPress, OnDragStart, OnDragEnd and
 * OnDrag also update isPressing and isRunningDrag before raising, so handlers read the new state.
 */
using UnityEngine;

namespace Qualetro
{
	public sealed class FallThroughCatcher : SingletonMB<FallThroughCatcher>
	{
		/// <summary>
		/// Each event starts with an empty delegate, so subscribing needs no null setup.
		/// </summary>
		public event System.Action<bool> onPress = delegate { };

		public event System.Action onPressStart = delegate { };

		public event System.Action onPressEnd = delegate { };

		public event System.Action<bool> onSelect = delegate { };

		public event System.Action onClick = delegate { };

		public event System.Action onDoubleClick = delegate { };

		public event System.Action onDragStart = delegate { };

		public event System.Action onDragEnd = delegate { };

		public event System.Action<Vector2> onDrag = delegate { };

		public event System.Action<GameObject> onDragOver = delegate { };

		public event System.Action<GameObject> onDragOut = delegate { };

		public event System.Action<GameObject> onDrop = delegate { };

		public event System.Action<float> onPinch = delegate { };

		public event System.Action onPinchStart = delegate { };

		public event System.Action onPinchEnd = delegate { };

		public event System.Action<bool> onHover = delegate { };

		public event System.Action<float> onScroll = delegate { };

		public event System.Action<KeyCode> onKey = delegate { };

		public event System.Action<string> onInput = delegate { };

		public event System.Action onSubmit = delegate { };

		public event System.Action<bool> onTooltip = delegate { };

		public bool isRunningPinch { get; private set; }

		public bool isRunningDrag { get; private set; }

		public bool isPressing { get; private set; }

		private float initialDistanceOfPinch;

		private void Awake()
		{
			// Without this assignment, none of the On* methods below are reached through the UI
			// camera.
			UICamera.fallThrough = base.gameObject;
		}

		/// <summary>
		/// The order matters: isPressing changes first, then onPressStart or onPressEnd is raised,
		/// then onPress with the same flag. For example, a press of true raises onPressStart and
		/// then onPress(true).
		/// </summary>
		private void OnPress(bool pressed)
		{
			if (pressed)
			{
				if (!this.isPressing)
				{
					this.isPressing = true;
				}
				// Copying to a local means the call uses the subscriber list as it stood at this
				// point, even if a handler unsubscribes during the call.
				System.Action action = this.onPressStart;
				if (action != null)
				{
					action();
				}
			}
			else
			{
				this.isPressing = false;
				System.Action pressEndHandler = this.onPressEnd;
				if (pressEndHandler != null)
				{
					pressEndHandler();
				}
			}
			System.Action<bool> pressHandler = this.onPress;
			if (pressHandler != null)
			{
				pressHandler(pressed);
			}
		}

		private void OnSelect(bool selected)
		{
			System.Action<bool> action = this.onSelect;
			if (action != null)
			{
				action(selected);
			}
		}

		private void OnClick()
		{
			System.Action action = this.onClick;
			if (action != null)
			{
				action();
			}
		}

		private void OnDoubleClick()
		{
			System.Action action = this.onDoubleClick;
			if (action != null)
			{
				action();
			}
		}

		/// <summary>
		/// A repeated start leaves the flag true and raises onDragStart again.
		/// </summary>
		private void OnDragStart()
		{
			if (!this.isRunningDrag)
			{
				this.isRunningDrag = true;
			}
			System.Action action = this.onDragStart;
			if (action != null)
			{
				action();
			}
		}

		private void OnDragEnd()
		{
			this.isRunningDrag = false;
			System.Action action = this.onDragEnd;
			if (action != null)
			{
				action();
			}
		}

		private void OnDragOver(GameObject draggedObject)
		{
			System.Action<GameObject> action = this.onDragOver;
			if (action != null)
			{
				action(draggedObject);
			}
		}

		private void OnDragOut(GameObject draggedObject)
		{
			System.Action<GameObject> action = this.onDragOut;
			if (action != null)
			{
				action(draggedObject);
			}
		}

		/// <summary>
		/// A drag delta can arrive without a prior OnDragStart, so the flag is set here too.
		/// isRunningDrag becomes true as soon as any drag movement is seen, and only OnDragEnd
		/// clears it.
		/// </summary>
		private void OnDrag(Vector2 delta)
		{
			if (!this.isRunningDrag)
			{
				this.isRunningDrag = true;
			}
			System.Action<Vector2> action = this.onDrag;
			if (action != null)
			{
				action(delta);
			}
		}

		private void OnDrop(GameObject go)
		{
			System.Action<GameObject> action = this.onDrop;
			if (action != null)
			{
				action(go);
			}
		}

		/// <summary>
		/// The value passed to subscribers is always 0, whatever the gesture.
		/// </summary>
		private void OnPinch()
		{
			System.Action<float> action = this.onPinch;
			if (action != null)
			{
				action(0f);
			}
		}

		private void OnHover(bool isOver)
		{
			System.Action<bool> action = this.onHover;
			if (action != null)
			{
				action(isOver);
			}
		}

		private void OnScroll(float delta)
		{
			System.Action<float> action = this.onScroll;
			if (action != null)
			{
				action(delta);
			}
		}

		private void OnKey(KeyCode key)
		{
			System.Action<KeyCode> action = this.onKey;
			if (action != null)
			{
				action(key);
			}
		}

		/// <summary>
		/// The text is forwarded exactly as received, including null or empty strings.
		/// </summary>
		private void OnInput(string text)
		{
			System.Action<string> action = this.onInput;
			if (action != null)
			{
				action(text);
			}
		}

		private void OnSubmit()
		{
			System.Action action = this.onSubmit;
			if (action != null)
			{
				action();
			}
		}

		private void OnTooltip(bool show)
		{
			System.Action<bool> action = this.onTooltip;
			if (action != null)
			{
				action(show);
			}
		}
	}
}
