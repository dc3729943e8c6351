/*
 * Base for NGUI panels that a navigation controller pushes, fades in through their child tweeners
 * and later closes. Awake snapshots the active child tweeners and rects, zeroes the rects' alpha
 * and schedules DoOpen, while Start calls Open. Each opening path chains the tweeners' tasks and,
 * when they finish, marks the panel opened and re-enables autoHideTargets. Close plays the
 * tweeners in reverse and on completion sets isClosed and runs the onClosed delegates.
 * OnPanelPushed assigns name, depth and position, and Show and Hide toggle children and restore or
 * zero the recorded alphas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Qualetro
{
	// Token: 0x020001F6 RID: 502
	[RequireComponent(typeof(UIPanel))]
	public abstract class UIPanelController : MonoBehaviour, IBackButtonTarget
	{
		public int panelDepth { get; protected set; }

		/// <summary>
		/// True once closing has begun or the object is destroyed, and CloseSelf uses it to ignore
		/// repeated close requests.
		/// </summary>
		public bool willDispose
		{
			get
			{
				return this.isClosing || this.isDestroyed;
			}
		}

		public bool isOpenning { get; protected set; }

		public bool isOpened { get; protected set; }

		public bool isClosing { get; protected set; }

		public bool isClosed { get; protected set; }

		/// <summary>
		/// The lists must exist before Prepare fills them and before subclasses run OnAwake. DoOpen
		/// is invoked after a delay of Time.deltaTime seconds, so the zeroed state is in place
		/// before the tweens start.
		/// </summary>
		private void Awake()
		{
			this.visiableChildren = new List<GameObject>();
			this.uiTweeners = new List<UITweener>();
			this.uiRects = new List<UIRect>();
			this.uiRectOriginAlphas = new Dictionary<UIRect, float>();
			this.Prepare();
			this.OnAwake();
			base.Invoke("DoOpen", Time.deltaTime);
		}

		protected virtual void Prepare()
		{
			// A UIButton on the panel root is disabled together with its BoxCollider, which this
			// code expects to be present whenever the button is.
			UIButton button = base.GetComponent<UIButton>();
			if (button != null)
			{
				button.enabled = false;
				base.GetComponent<BoxCollider>().enabled = false;
			}
			this.uiPanel = base.GetComponent<UIPanel>();
			this.panelDepth = this.uiPanel.depth;
			int count;
			this.visiableChildren.Clear();
			if (this.autoHideTargets != null)
			{
				count = this.autoHideTargets.Length;
				for (int i = 0; i < count; i++)
				{
					this.autoHideTargets[i].gameObject.SetActive(false);
				}
			}
			// Only active children are gathered. Each tweener is rewound and disabled, so nothing
			// plays until DoOpen or Open runs.
			base.GetComponentsInChildren<UITweener>(false, this.uiTweeners);
			count = this.uiTweeners.Count;
			for (int i = 0; i < count; i++)
			{
				this.uiTweeners[i].ResetToBeginning();
				this.uiTweeners[i].enabled = false;
			}
			base.GetComponentsInChildren<UIRect>(false, this.uiRects);
			count = this.uiRects.Count;
			for (int i = 0; i < count; i++)
			{
				// Each original alpha is stored before it is zeroed, so Show can later restore it,
				// and the dictionary is keyed by the rect instance.
				this.uiRectOriginAlphas.Add(this.uiRects[i], this.uiRects[i].alpha);
				this.uiRects[i].alpha = 0f;
			}
		}

		protected virtual void OnAwake()
		{
		}

		protected virtual void OnDestroy()
		{
			// Setting isDestroyed makes willDispose true, so a later CloseSelf does nothing.
			this.isDestroyed = true;
			this.taskPool.Clear();
		}

		protected virtual void Start()
		{
			// The started flag keeps a repeated Start call from replaying the opening.
			if (this.started)
			{
				return;
			}
			this.started = true;
			this.Open();
		}

		public void Open()
		{
			this.isOpenning = true;
			// Starting from a null task and concatenating each tweener's forward task means
			// OnCompleteOpenning runs after all of them finish. With no tweeners, only the null
			// task is passed.
			this.openningTask = UniTaskEx.Null();
			for (int i = 0; i < this.uiTweeners.Count; i++)
			{
				this.openningTask = this.openningTask.Concat(this.uiTweeners[i].PlayForwardTask());
			}
			UniTaskEx.CallWithoutBoxing(this.openningTask, this.OnCompleteOpenning);
		}

		private void DoOpen()
		{
			this.OnBeforeOpenning();
			this.openningTask = UniTaskEx.Null();
			for (int i = 0; i < this.uiTweeners.Count; i++)
			{
				this.uiTweeners[i].enabled = true;
				// Opening forces linear easing and Close forces EaseIn, so the tweeners' own
				// method settings are overwritten.
				this.uiTweeners[i].method = UITweener.Method.Linear;
				this.uiTweeners[i].PlayForward();
				this.openningTask = this.openningTask.Concat(this.uiTweeners[i].openningTask);
			}
			this.OnStart();
			UniTaskEx.CallWithoutBoxing(this.openningTask, this.OnCompleteOpenning);
		}

		protected virtual void OnBeforeOpenning()
		{
		}

		private void OnCompleteOpenning()
		{
			this.isOpenning = false;
			this.isOpened = true;
			this.isClosing = false;
			// Auto-hide targets switched off in Prepare or Close are shown again once the opening
			// tweens have finished.
			if (this.autoHideTargets != null)
			{
				int count = this.autoHideTargets.Length;
				for (int i = 0; i < count; i++)
				{
					this.autoHideTargets[i].gameObject.SetActive(true);
				}
			}
		}

		protected virtual void OnStart()
		{
		}

		/// <summary>
		/// OnBeforeClosing runs before any state changes, and OnClose runs after the tweens are
		/// reversed and the auto-hide targets are hidden. When closeImmediate is true, completion
		/// runs at once and the reversing tweens are not awaited.
		/// </summary>
		protected void Close(bool closeImmediate = false)
		{
			this.OnBeforeClosing();
			this.isOpenning = false;
			this.isOpened = false;
			this.isClosing = true;
			this.closingTask = UniTaskEx.Null();
			for (int i = 0; i < this.uiTweeners.Count; i++)
			{
				this.uiTweeners[i].method = UITweener.Method.EaseIn;
				this.uiTweeners[i].PlayReverse();
				this.closingTask = this.closingTask.Concat(this.uiTweeners[i].closingTask);
			}
			if (this.autoHideTargets != null)
			{
				int count = this.autoHideTargets.Length;
				for (int i = 0; i < count; i++)
				{
					this.autoHideTargets[i].gameObject.SetActive(false);
				}
			}
			this.OnClose();
			if (closeImmediate)
			{
				this.OnCompleteClosing();
				return;
			}
			UniTaskEx.CallWithoutBoxing(this.closingTask, this.OnCompleteClosing);
		}

		public void CloseSelf()
		{
			// Requests are ignored while the panel is already closing, destroyed or closed.
			if (this.willDispose || this.isClosed)
			{
				return;
			}
			this.Close(false);
		}

		protected virtual void OnBeforeClosing()
		{
		}

		private void OnCompleteClosing()
		{
			this.isOpenning = false;
			this.isOpened = false;
			this.isClosing = false;
			this.isClosed = true;
			if (this.autoHideTargets != null)
			{
				int count = this.autoHideTargets.Length;
				for (int i = 0; i < count; i++)
				{
					this.autoHideTargets[i].gameObject.SetActive(true);
				}
			}
			// The onClosed delegates run before the OnAfterClosing hook.
			List<EventDelegate> onClosed = this.onClosed;
			if (onClosed != null)
			{
				EventDelegate.Execute(onClosed);
			}
			this.OnAfterClosing();
		}

		protected virtual void OnClose()
		{
		}

		protected virtual void OnAfterClosing()
		{
		}

		public void OnPanelPushed(string panelType, UINavigationController navigationController, int panelDepth, int panelZ, PanelBackdropType? backdropType = null)
		{
			base.gameObject.name = panelType;
			this.panelType = panelType;
			this.navigationController = navigationController;
			// SetDepth also zeroes the panel's alpha and records the depth in panelDepth.
			this.SetDepth(this.uiPanel, panelDepth);
			this.uiPanel.transform.localPosition = new Vector3(0f, 0f, panelZ);
			if (backdropType != null)
			{
				this.SetBackdrop(backdropType.Value);
			}
			UIButton button = base.GetComponent<UIButton>();
			if (button != null)
			{
				// 65280 masks bits 8 through 15 of the depth. When any of these bits is set, the
				// button tweens the panel's parent instead of the panel itself.
				if ((panelDepth & 65280) != 0)
				{
					button.tweenTarget = this.uiPanel.transform.parent.gameObject;
				}
				else
				{
					button.tweenTarget = this.uiPanel.gameObject;
				}
				UIDragObjectEx dragObject = base.GetComponent<UIDragObjectEx>();
				if (dragObject != null)
				{
					dragObject.panelController = this;
				}
			}
		}

		private void SetDepth(UIPanel panel, int depth)
		{
			panel.depth = depth;
			panel.alpha = 0f;
			// Shifting by 24 leaves the top byte. The BoxCollider is disabled only when bit value
			// 8 of that byte is clear and some bit from 8 to 15 of the depth is set; for example,
			// depth 0x00000100 disables it and 0x08000100 keeps it.
			int depthTopByte = depth >> 24;
			this.panelDepth = depth;
			if ((depthTopByte & 8) == 0)
			{
				if ((panel.depth & 65280) != 0)
				{
					base.GetComponent<BoxCollider>().enabled = false;
				}
			}
		}

		public virtual void OnBecameTopPanel()
		{
		}

		private void SetBackdrop(PanelBackdropType type)
		{
			UIBackdropManager.SetBackdrop(this.uiPanel, this.uiPanel.depth, this.panelDepth, type);
		}

		protected void SetBackdrop(GameObject backdrop, bool checkRenderQueueModifiers = false)
		{
			this.backdropWidget = backdrop.GetComponent<UIWidget>();
			// The backdrop colour comes from the first button cursor entry when any entries exist,
			// and otherwise from backdropSettings.BackColor.
			if (SingletonClass<GlobalConfigManager>.Instance.mouseCursorSettings != null && SingletonClass<GlobalConfigManager>.Instance.mouseCursorSettings.buttonCursors.Length != 0)
			{
				this.backdropWidget.color = SingletonClass<GlobalConfigManager>.Instance.mouseCursorSettings.buttonCursors[0].Backdrop;
			}
			else
			{
				this.backdropWidget.color = SingletonClass<GlobalConfigManager>.Instance.backdropSettings.BackColor;
			}
			this.backdropTouch = backdrop.GetComponent<UIButton>();
			// Every backdrop widget, inactive ones included, is reassigned to draw in this panel.
			UIWidget[] componentsInChildren = backdrop.GetComponentsInChildren<UIWidget>(true);
			int count = componentsInChildren.Length;
			for (int i = 0; i < count; i++)
			{
				componentsInChildren[i].panel = this.uiPanel;
			}
			// This panel's widgets sitting exactly two below panelDepth are pushed one lower; with
			// panelDepth 10, widgets at 8 move to 7.
			int depth = this.panelDepth - 1 - 1;
			componentsInChildren = this.uiPanel.gameObject.GetComponentsInChildren<UIWidget>(true);
			count = componentsInChildren.Length;
			for (int i = 0; i < count; i++)
			{
				UIWidget widget = componentsInChildren[i];
				if (widget.depth == depth)
				{
					widget.depth--;
				}
			}
			// The render queue modifiers follow the backdrop widget only when requested and when
			// the panel depth has a bit set from 8 to 15.
			if (checkRenderQueueModifiers && (this.uiPanel.depth & 65280) != 0)
			{
				RenderQueueModifier[] modifiers = this.renderQueueModifiers;
				for (int i = 0; i < modifiers.Length; i++)
				{
					modifiers[i].SetTarget(this.backdropWidget);
				}
			}
			this.FixBackdropSize(backdrop);
		}

		private void FixBackdropSize(GameObject backdrop)
		{
			UIPanel backdropPanel = backdrop.GetComponent<UIPanel>();
			if (backdropPanel == null)
			{
				return;
			}
			UIButton backdropButton = backdrop.GetComponent<UIButton>();
			if (backdropButton == null)
			{
				return;
			}
			// Existing click handlers on the backdrop button are removed before the backdrop is
			// resized.
			backdropButton.onClick.Clear();
			Vector4 baseClipRegion = backdropPanel.baseClipRegion;
			backdropPanel.hideFlags = HideFlags.None;
			backdropPanel.SetDirty();
			float panelWidth = backdropPanel.width;
			float panelHeight = backdropPanel.height;
			float panelOffset = SingletonClass<GlobalConfigManager>.Instance.panelOffset;
			// With a positive offset, each axis grows by twice the offset divided by the pixel
			// size; an offset of 20 with pixel size 2 adds 20 to both width and height.
			if (panelOffset > 0f)
			{
				int pixelSize = UISettings.PixelSize;
				panelWidth += panelOffset * 2f / (float)pixelSize;
				panelHeight += panelOffset * 2f / (float)pixelSize;
				backdropPanel.SetRect(baseClipRegion.x, baseClipRegion.y, panelWidth, panelHeight);
				baseClipRegion = backdropPanel.baseClipRegion;
				UIPanel[] componentsInChildren = backdropPanel.GetComponentsInChildren<UIPanel>(true);
				int childCount = componentsInChildren.Length;
				// Clipped child panels drawn above the backdrop get a region shifted left by half
				// the offset and widened by the full offset.
				Vector4 clipRegion = new Vector4(baseClipRegion.x - panelOffset / 2f, baseClipRegion.y, panelWidth + panelOffset, panelHeight);
				for (int i = 0; i < childCount; i++)
				{
					UIPanel childPanel = componentsInChildren[i];
					if (childPanel.clipping != UIDrawCall.Clipping.None && childPanel.depth > backdropPanel.depth)
					{
						childPanel.baseClipRegion = clipRegion;
						childPanel.SetDirty();
						childPanel.ParentHasChanged();
					}
				}
			}
			// Every registered clipped panel above the backdrop is marked dirty, so it recomputes
			// against the new backdrop.
			using (List<UIPanel>.Enumerator enumerator = UIPanel.list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					UIPanel otherPanel = enumerator.Current;
					if (otherPanel.clipping != UIDrawCall.Clipping.None && otherPanel.depth > backdropPanel.depth && otherPanel != backdropPanel)
					{
						otherPanel.SetDirty();
					}
				}
			}
			Collider backdropCollider = backdrop.GetComponent<Collider>();
			if (backdropCollider != null)
			{
				BoxCollider boxCollider = backdropCollider as BoxCollider;
				// The collider is resized only when the clip region's width and height match the
				// computed size.
				if (boxCollider != null && Mathf.Approximately(baseClipRegion.z, panelWidth) && Mathf.Approximately(baseClipRegion.w, panelHeight))
				{
					boxCollider.size = new Vector3(panelWidth, panelHeight);
				}
			}
		}

		protected void CatchFallThroughTouchEvent(EventDelegate.Callback callback, bool onClick = true)
		{
			// Only children in visiableChildren are wired, and only those that carry a UIButton.
			int count = this.visiableChildren.Count;
			for (int i = 0; i < count; i++)
			{
				GameObject child = this.visiableChildren[i];
				UIButton button = child.GetComponent<UIButton>();
				if (button != null)
				{
					if (onClick)
					{
						UIEventListener.Get(child).onClick += delegate(GameObject go)
						{
							callback();
						};
					}
					else
					{
						// Within this branch onClick is false, so the trigger is always OnRelease.
						// The message reaches the panel's GameObject by method name.
						UIButtonMessage.Trigger trigger = (!onClick) ? UIButtonMessage.Trigger.OnRelease : UIButtonMessage.Trigger.OnClick;
						UIButtonMessage buttonMessage = child.GetComponent<UIButtonMessage>();
						if (buttonMessage == null)
						{
							buttonMessage = child.AddComponent<UIButtonMessage>();
						}
						buttonMessage.trigger = trigger;
						buttonMessage.target = this.uiPanel.gameObject;
						buttonMessage.functionName = "OnFallThroughTouchEvent";
					}
				}
			}
		}

		public string GetPanelType()
		{
			return this.panelType;
		}

		public UIPanelControllerConfig GetConfig()
		{
			return this.config;
		}

		public virtual bool CanGoBack()
		{
			return false;
		}

		public virtual void GoBack()
		{
		}

		public void ApplyTopPanelConfig(UIPanelControllerConfig topPanelConfig)
		{
			// A null config, or one that keeps the underlying view visible, shows this panel; any
			// other config hides it.
			if (topPanelConfig == null)
			{
				this.BeforeShow(true);
				this.Show();
				return;
			}
			if (!topPanelConfig.visibleOfUnderlayView)
			{
				this.BeforeHide(false);
				this.Hide();
				return;
			}
			this.BeforeShow(true);
			this.Show();
		}

		public void Show()
		{
			int count = this.visiableChildren.Count;
			for (int i = 0; i < count; i++)
			{
				this.visiableChildren[i].SetActive(true);
			}
			count = this.uiRects.Count;
			for (int i = 0; i < count; i++)
			{
				UIRect rect = this.uiRects[i];
				// Each rect in uiRects had its alpha recorded during Prepare, and that alpha is
				// restored here.
				rect.alpha = this.uiRectOriginAlphas[rect];
			}
			this.OnShow(true);
			this.AfterShow(true);
		}

		public void Hide()
		{
			int count = this.visiableChildren.Count;
			for (int i = 0; i < count; i++)
			{
				this.visiableChildren[i].SetActive(false);
			}
			count = this.uiRects.Count;
			for (int i = 0; i < count; i++)
			{
				UIRect rect = this.uiRects[i];
				rect.alpha = 0f;
			}
			this.OnHide(true);
			this.AfterHide(false);
		}

		protected virtual void BeforeShow(bool visible)
		{
		}

		protected virtual void OnShow(bool stateChanged)
		{
		}

		protected virtual void AfterShow(bool visible)
		{
		}

		protected virtual void BeforeHide(bool visible)
		{
		}

		protected virtual void OnHide(bool stateChanged)
		{
		}

		protected virtual void AfterHide(bool visible)
		{
		}

		protected Task StartAfterDelay(Action handle, int frame = 1)
		{
			// The coroutine is wrapped in a Task that is started at once.
			return new Task(this.DoAfterDelay(handle, frame)).Start();
		}

		protected IEnumerator DoAfterDelay(Action handle, int frame = 1)
		{
			// The post-decrement yields once per frame; frame 2 waits two frames, and frame 0 or
			// less calls the handler on the first step.
			while (frame-- > 0)
			{
				yield return null;
			}
			handle();
			yield break;
		}

		public virtual string GetPanelDescription()
		{
			return "UIPanelController." + this.panelType;
		}

		private const int BACKDROP_DEPTH_2D = -1;

		private const int BACKDROP_DEPTH_3D = 100;

		[SerializeField]
		protected UIPanel uiPanel;

		[SerializeField]
		protected string panelType;

		[SerializeField]
		protected UINavigationController navigationController;

		[SerializeField]
		protected UIPanelControllerConfig config;

		[SerializeField]
		protected RenderQueueModifier[] renderQueueModifiers;

		[SerializeField]
		protected GameObject[] autoHideTargets;

		[NonSerialized]
		[HideInInspector]
		public List<EventDelegate> onStart;

		[NonSerialized]
		[HideInInspector]
		public List<EventDelegate> onClose;

		[NonSerialized]
		[HideInInspector]
		public List<EventDelegate> onClosed;

		/// <summary>
		/// These children are toggled by Show and Hide and wired by CatchFallThroughTouchEvent.
		/// </summary>
		protected List<GameObject> visiableChildren;

		protected List<UITweener> uiTweeners;

		protected List<UIRect> uiRects;

		protected Dictionary<UIRect, float> uiRectOriginAlphas;

		protected bool isDestroyed;

		protected Task openningTask;

		protected Task closingTask;

		protected bool started;

		protected TaskPool taskPool = new TaskPool();

		protected UIWidget backdropWidget;

		protected UIButton backdropTouch;

		private GameObject[] disabledTargets;
	}
}
