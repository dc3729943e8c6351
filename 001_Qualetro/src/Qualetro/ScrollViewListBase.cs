/*
 * Shows a long data list through a small pool of item objects, one more than the visible count at
 * each end, that the wrap content moves and refills as the view scrolls. Init stores the data and
 * config and runs DoInit, which builds the pool, waits a frame, focuses the configured entry,
 * hooks the scroll bar and starts the scale animation; only then does started become true.
 * SetDataList, RemoveData and UpdateData change the data and refresh the pool through
 * UpdateAllItem. The view moves either by spring (CenterOn) or at once (Move), and
 * focusedDataIndex carries the current entry between the focus, button and scroll bar handlers.
 */
using UnityEngine;

namespace Qualetro {
	public abstract class ScrollViewListBase : UnityEngine.MonoBehaviour {
		[UnityEngine.SerializeField]
		private UIPanel uiPanel;
		[UnityEngine.SerializeField]
		private UIScrollView scrollView;
		[UnityEngine.SerializeField]
		private UIWrapContentExtend wrapContent;
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		private UIScrollBar scrollbar;
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		private UIButton btnScrollUp;
		[UnityEngine.SerializeField]
		private UIButton btnScrollDn;
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		private UnityEngine.Transform maxDistanceMark;
		[UnityEngine.SerializeField]
		private UnityEngine.Transform centerMark;
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		protected int columns;
		/// <summary>
		/// Set only by Init; DoInit reads its focus settings and CreateItems its prefab, so Init
		/// must come before anything that builds items.
		/// </summary>
		private Config config;
		/// <summary>
		/// The full data, indexed by data index; itemList holds only the pooled objects, which
		/// usually number fewer.
		/// </summary>
		protected System.Collections.Generic.List<ScrollViewItemBase.DataBase> itemDataList;
		protected System.Collections.Generic.List<ScrollViewItemBase> itemList;
		private UnityEngine.Transform scrollViewTransform;
		private UnityEngine.Transform wrapContentTransform;
		private UnityEngine.Vector3 originScrollViewLocalPos;
		/// <summary>
		/// When true, OnUpdateListItem still shows or hides items but leaves their data as it was.
		/// </summary>
		private bool ignoreSetData;
		/// <summary>
		/// Set by CenterOn and OnFocusItemObject and read by the prev/next buttons and the spring's
		/// finish; it is -1 when the id was not found.
		/// </summary>
		private int focusedDataIndex;
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		private bool itemDistanceAct;
		[UnityEngine.SerializeField]
		private float distLimit;
		private UnityEngine.Coroutine doDistanceAnimation;
		[UnityEngine.Space]
		[UnityEngine.SerializeField]
		private bool itemScaleAct;
		[UnityEngine.SerializeField]
		private float scaleMax;
		[UnityEngine.SerializeField]
		private float scaleFactor;
		/// <summary>
		/// Kept so that StopScaleAnimation can end the running loop before a new one starts, and
		/// two loops never run at once.
		/// </summary>
		private UnityEngine.Coroutine doScaleAnimation;
		private UICenterOnChild uiCenterOnChild;
		/// <summary>
		/// The spring from the last CenterOn; the scroll bar handlers disable it when the user
		/// takes the bar.
		/// </summary>
		private SpringPanel scrollbarSP;
		/// <summary>
		/// Non-null only while DoUpdateScrollBar is following the list each frame.
		/// </summary>
		private UnityEngine.Coroutine taskUpdateScrollBar;
		/// <summary>
		/// The local position cached here is the start that ResetPosition returns to and that the
		/// scroll bar fraction is measured from.
		/// </summary>
		private void Awake() {
			scrollViewTransform = scrollView.transform;
			wrapContentTransform = wrapContent.transform;
			originScrollViewLocalPos = scrollViewTransform.localPosition;
			itemList = new System.Collections.Generic.List<ScrollViewItemBase>();
			itemDataList = new System.Collections.Generic.List<ScrollViewItemBase.DataBase>();
			// The wrap content calls this whenever it places an item, which is how pooled items
			// get their data.
			wrapContent.onInitializeItem = OnUpdateListItem;
			uiCenterOnChild = wrapContent.GetComponent<UICenterOnChild>();
			// The centre-on component is optional; without it the initial focus falls back to a
			// spring in InitFocusCenterOn.
			if (uiCenterOnChild != null) uiCenterOnChild.onCenter = OnFocusItemObject;
			if (btnScrollUp != null) EventDelegate.Add(btnScrollUp.onClick, OnClick_ScrollUp);
			if (btnScrollDn != null) EventDelegate.Add(btnScrollDn.onClick, OnClick_ScrollDn);
		}
		/// <summary>
		/// Coroutines stop when the object is disabled, so re-enabling restarts the animation;
		/// before DoInit finishes started is false and DoInit starts it instead.
		/// </summary>
		private void OnEnable() {
			if (started) StartAnimation();
		}
		public void Init(System.Collections.Generic.List<ScrollViewItemBase.DataBase> itemDataList, Config config) {
			// The caller's list is kept by reference, so RemoveData changes the caller's list too.
			this.itemDataList = itemDataList;
			this.config = config;
			StartCoroutine(DoInit());
		}
		private System.Collections.IEnumerator DoInit() {
			OnBeforeCreatingItems();
			CreateItems();
			// One frame for the panel and the wrap content to start.
			yield return null;
			// With no data nothing is focused. On the centre-on path config.dataIndex indexes the
			// list before any range check, so it must lie within the data.
			if (itemDataList.Count > 0) {
				if (config.initialFocusType == InitialFocusType.UseUICenterOnChild) InitFocusCenterOn(config.dataIndex);
				else InitFocusDirect(config.dataIndex);
			}
			InitScrollBar();
			StartAnimation();
			started = true;
		}
		private void InitFocusCenterOn(int dataIndex) {
			// If the entry has no active pooled item, as when it lies beyond what the pool covers,
			// the spring path is used instead.
			var itemIndex = GetItemIndex(itemDataList[dataIndex].dataId);
			if (uiCenterOnChild != null && itemIndex >= 0) uiCenterOnChild.CenterOn(itemList[itemIndex].transform);
			else FocusItem(dataIndex, false);
		}
		private void InitFocusDirect(int dataIndex) {
			FocusItem(dataIndex, true);
		}
		private void StartAnimation() {
			if (itemDistanceAct) StartDistanceAnimation();
			if (itemScaleAct) StartScaleAnimation();
		}
		public void FocusItem(int dataIndex, bool isDirect = true) {
			// Out-of-range indices are ignored, which is what makes CenterOnNext with an empty
			// list (index -1) do nothing.
			if (dataIndex < 0 || dataIndex >= itemDataList.Count) return;
			if (isDirect) CenterOnDirectly(itemDataList[dataIndex].dataId);
			else CenterOn(itemDataList[dataIndex].dataId);
		}
		private void OnFocusItemObject(UnityEngine.GameObject focusedItem) {
			var focused = focusedItem.GetComponent<ScrollViewItemBase>();
			focusedDataIndex = GetDataIndex(focused.GetDataId());
			// Exactly the focused item is marked and every other pooled item is cleared.
			itemList.ForEach(item => item.SetFocus(item == focused));
			OnFocusItem(focused);
		}
		protected virtual void OnBeforeCreatingItems() {}
		protected virtual void OnFocusItem(ScrollViewItemBase item) {}
		private void OnClick_ScrollUp() {
			CenterOnPrev();
		}
		private void OnClick_ScrollDn() {
			CenterOnNext();
		}
		private void StartDistanceAnimation() {}
		private void StopDistanceAnimation() {}
		private System.Collections.IEnumerator DoDistanceAnimation() { return default; }
		private void StartScaleAnimation() {
			StopScaleAnimation();
			doScaleAnimation = StartCoroutine(DoScaleAnimation());
		}
		private void StopScaleAnimation() {
			if (doScaleAnimation != null) StopCoroutine(doScaleAnimation);
			doScaleAnimation = null;
		}
		private System.Collections.IEnumerator DoScaleAnimation() {
			// An item at the centre is scaleMax large, shrinking by scaleFactor an item size away, never below 1.
			while (true) {
				var center = GetCenterLocalPos();
				foreach (var item in itemList) {
					var pos = scrollViewTransform.worldToLocalMatrix.MultiplyPoint3x4(item.transform.position);
					var distance = IsVertical() ? Mathf.Abs(pos.y - center.y) : Mathf.Abs(pos.x - center.x);
					// Example: scaleMax 1.5, scaleFactor 0.5, item size 100; at distance 50 the
					// scale is 1.5 - 0.5*50/100 = 1.25, at distance 200 it would be 0.5 and is
					// held at 1.
					item.SetScale(Mathf.Clamp(scaleMax - scaleFactor * distance / GetItemSize(), 1f, scaleMax));
				}
				yield return null;
			}
		}
		public void SetDataList(System.Collections.Generic.List<ScrollViewItemBase.DataBase> itemDataList) {
			SetDataList(itemDataList, false);
		}
		public void SetDataList(System.Collections.Generic.List<ScrollViewItemBase.DataBase> itemDataList, bool resetPos) {
			this.itemDataList = itemDataList;
			// The reset comes first so the items are refreshed at the start position.
			if (resetPos) ResetPosition();
			UpdateAllItem();
			UpdateScrollBar(true);
		}
		public void RemoveData(int dataId) {
			var dataIndex = GetDataIndex(dataId);
			if (dataIndex < 0) return;
			itemDataList.RemoveAt(dataIndex);
			UpdateAllItem();
			// If removal leaves a gap after the last entry, the list is pulled back to close it;
			// an unknown id changes nothing.
			if (!IsLastItemOutsideMin()) AttachToMax();
			UpdateScrollBar(true);
		}
		public void UpdateData(ScrollViewItemBase.DataBase data, bool focus = true) {
			var dataIndex = GetDataIndex(data.dataId);
			if (dataIndex < 0) return;
			itemDataList[dataIndex] = data;
			var itemIndex = GetItemIndex(data.dataId);
			// Only an active pooled item is updated; an entry outside the pool gets the new data
			// when the wrap content brings it in.
			if (itemIndex >= 0) itemList[itemIndex].SetData(data);
			if (focus) CenterOn(data.dataId);
		}
		protected ScrollViewItemBase.DataBase GetData(int dataId) {
			return itemDataList.Find(data => data.dataId == dataId);
		}
		protected int GetDataIndex(int dataId) {
			return itemDataList.FindIndex(data => data.dataId == dataId);
		}
		private int GetItemIndex(int dataId) {
			// Inactive items are skipped because they keep the data they last held, which may be
			// an old entry's id.
			return itemList.FindIndex(item => item.gameObject.activeSelf && item.GetDataId() == dataId);
		}
		protected virtual int GetItemSize() {
			return wrapContent.itemSize;
		}
		protected virtual float GetItemHalfSize() {
			return GetItemSize() * 0.5f;
		}
		protected int GetVisibleItemCount() {
			// Float over int division, rounded up: a 450 clip with size 100 gives 4.5, so 5.
			return Mathf.CeilToInt(GetClipAreaSize() / GetItemSize());
		}
		private int GetMaxItemNum() {
			// The visible ones and one more at each end for the wrap content to move around.
			return Mathf.Min(itemDataList.Count, GetVisibleItemCount() + 2);
		}
		private UnityEngine.Vector3 GetItemVirtualLocalPos(int dataId) {
			// Where the data's item stands in the scroll view, wrapped there or not.
			var dataIndex = GetDataIndex(dataId);
			// Example: vertical, data index 3, size 100 gives the wrap content's position plus (0,
			// -300).
			return wrapContentTransform.localPosition + (IsVertical() ? new Vector3(0f, -dataIndex * GetItemSize(), 0f) : new Vector3(dataIndex * GetItemSize(), 0f, 0f));
		}
		public void ClearItems() {
			foreach (var item in itemList) {
				item.OnBeforeDestroy();
				item.transform.SetParent(null);
				Destroy(item.gameObject);
			}
			itemList.Clear();
		}
		private void CreateItems() {
			ClearItems();
			var count = GetMaxItemNum();
			var prefab = config.itemPrefab;
			for (var i = 0; i < count; i++) {
				var item = Instantiate(prefab, wrapContentTransform).GetComponent<ScrollViewItemBase>();
				item.Init(i, this);
				itemList.Add(item);
			}
			// For 10 entries a vertical list spans indices -9..0 and a horizontal one 0..9,
			// matching the sign flip in OnUpdateListItem.
			wrapContent.minIndex = IsVertical() ? 1 - itemDataList.Count : 0;
			wrapContent.maxIndex = IsVertical() ? 0 : itemDataList.Count - 1;
			wrapContent.SortBasedOnScrollMovement();
			wrapContent.WrapContent();
			// The pool now has the expected size, so this takes the refresh branch and does not
			// rebuild again.
			UpdateAllItem();
		}
		private void OnUpdateListItem(UnityEngine.GameObject item, int realIndex, int dataIndex) {
			// The wrap content counts down the column, so a vertical list's data index is the negated one.
			if (IsVertical()) dataIndex = -dataIndex;
			// Pool slots wrapped beyond either end of the data are hidden rather than given data.
			var inRange = dataIndex >= 0 && dataIndex < itemDataList.Count;
			item.SetActive(inRange);
			if (inRange && !ignoreSetData) item.GetComponent<ScrollViewItemBase>().SetData(itemDataList[dataIndex]);
		}
		private bool IsLastItemOutsideMin() {
			// Whether the last item still reaches past the far edge of the clip area.
			if (itemDataList.Count == 0) return false;
			var pos = GetItemVirtualLocalPos(itemDataList[itemDataList.Count - 1].dataId);
			// Vertical compares the last item's bottom with the clip bottom; horizontal its right
			// edge with the clip right.
			return IsVertical() ? pos.y - GetItemHalfSize() < GetClipAreaB() : pos.x + GetItemHalfSize() > GetClipAreaR();
		}
		private void AttachToMax() {
			// Moves the list back so its last item ends at the far edge of the clip area.
			if (IsAllItemInClipArea()) {
				ResetPosition();
				return;
			}
			var pos = GetItemVirtualLocalPos(itemDataList[itemDataList.Count - 1].dataId);
			// Example, vertical: clip bottom -300, last item centre -150, half size 50 gives
			// bottom -200 and amount -100; after moving, the clip bottom sits at -200, level with
			// the item.
			var amount = IsVertical() ? GetClipAreaB() - (pos.y - GetItemHalfSize()) : GetClipAreaR() - (pos.x + GetItemHalfSize());
			Move(scrollViewTransform.localPosition + (IsVertical() ? new Vector3(0f, amount, 0f) : new Vector3(amount, 0f, 0f)));
		}
		protected void UpdateAllItem() {
			// The pool size depends on the data count, so growing from 3 to 20 entries (7 slots)
			// rebuilds the pool.
			if (itemList.Count != GetMaxItemNum()) CreateItems();
			else UpdateVisibleItems();
		}
		public System.Collections.Generic.List<ScrollViewItemBase> GetVisibleItems() {
			return itemList.FindAll(item => {
				if (!item.gameObject.activeSelf) return false;
				var pos = scrollViewTransform.worldToLocalMatrix.MultiplyPoint3x4(item.transform.position);
				var half = GetItemHalfSize();
				// An item counts as visible when any part overlaps the clip area, since the test
				// uses its half size.
				return IsVertical() ? pos.y - half < GetClipAreaT() && pos.y + half > GetClipAreaB() : pos.x + half > GetClipAreaL() && pos.x - half < GetClipAreaR();
			});
		}
		public void UpdateVisibleItems() {
			foreach (var item in itemList) {
				var pos = item.transform.localPosition;
				// The data index comes from each item's position along the axis: a vertical item
				// at y -300 with size 100 gives -3, negated to 3.
				OnUpdateListItem(item.gameObject, item.wrapIndex, Mathf.RoundToInt((IsVertical() ? pos.y : pos.x) / GetItemSize()));
			}
		}
		public void CenterOn(int dataId) {
			focusedDataIndex = GetDataIndex(dataId);
			// Strength 8; focus callbacks wait for the spring to finish in
			// OnSpringPanelFinished_SB.
			scrollbarSP = SpringPanel.Begin(scrollView.gameObject, GetCenterOnPos(dataId), 8f);
			scrollbarSP.onFinished = OnSpringPanelFinished_SB;
			UpdateScrollBar(false);
		}
		public void CenterOnPrev() {
			FocusItem(Mathf.Max(focusedDataIndex - 1, 0), false);
		}
		public void CenterOnNext() {
			// Clamped at the ends; with no data this yields -1, which FocusItem ignores.
			FocusItem(Mathf.Min(focusedDataIndex + 1, itemDataList.Count - 1), false);
		}
		public void CenterOnDirectly(int dataId) {
			Move(GetCenterOnPos(dataId));
			UpdateScrollBar(true);
			var itemIndex = GetItemIndex(dataId);
			// Unlike CenterOn, the focus callback runs at once when the item is in the pool.
			if (itemIndex >= 0) OnFocusItemObject(itemList[itemIndex].gameObject);
		}

		private Vector3 GetCenterOnPos(int dataId) {
			// The scroll view position that brings the data's item to the centre; a list that fits stays at its start.
			if (IsAllItemInClipArea()) return originScrollViewLocalPos;
			var offset = GetCenterLocalPos() - GetItemVirtualLocalPos(dataId);
			// Example, vertical: centre y 0, item at y -300 gives offset 300, so the view moves up
			// 300.
			return scrollViewTransform.localPosition + (IsVertical() ? new Vector3(0f, offset.y, 0f) : new Vector3(offset.x, 0f, 0f));
		}
		private UnityEngine.Vector3 GetCenterLocalPos() {
			// A centre mark, if set, overrides the clip area's centre.
			if (centerMark != null) return scrollViewTransform.worldToLocalMatrix.MultiplyPoint3x4(centerMark.position);
			var clip = scrollView.panel.clipRange;
			return new Vector3(clip.x, clip.y, 0f);
		}
		public void SetDepth(int depth) {
			uiPanel.depth = depth;
		}
		public void InitScrollBar() {
			if (scrollbar == null) return;
			// Set replaces any earlier handler, so calling InitScrollBar again does not stack
			// handlers.
			EventDelegate.Set(scrollbar.onChange, OnScrollBarChanged);
			var listener = UIEventListener.Get(scrollbar.gameObject);
			listener.onPress = OnScrollBarPressed;
			listener.onDrag = OnScrollBarDragged;
			// Drag start and momentum make the bar follow per frame; drag end and stopping sync it
			// once.
			scrollView.onDragStarted = OnDragStarted_SB;
			scrollView.onDragFinished = OnDragFinished_SB;
			scrollView.onMomentumMove = OnMomentumMove_SB;
			scrollView.onStoppedMoving = OnStoppedMoving_SB;
			UpdateScrollBar(true);
		}
		private void OnScrollBarPressed(UnityEngine.GameObject go, bool isPressed) {
			// Let go, the list settles on the item the bar points at.
			if (isPressed) OnScrollBarDragged(go, Vector2.zero);
			else if (itemDataList.Count > 0) FocusItem(Mathf.RoundToInt(scrollbar.value * (itemDataList.Count - 1)), false);
		}
		private void OnScrollBarDragged(UnityEngine.GameObject go, UnityEngine.Vector2 delta) {
			// Stops the spring so it does not pull the list against the bar.
			if (scrollbarSP != null) scrollbarSP.enabled = false;
		}
		private void OnScrollBarChanged() {
			// Example: 20 entries of 100 in a 450 clip give 1550 of travel; at value 0.5 the view
			// sits 775 from its start, up for vertical, left for horizontal.
			var range = Mathf.Max(0f, itemDataList.Count * GetItemSize() - GetClipAreaSize()) * scrollbar.value;
			Move(originScrollViewLocalPos + (IsVertical() ? new Vector3(0f, range, 0f) : new Vector3(-range, 0f, 0f)));
		}
		private void OnSpringPanelFinished_SB() {
			OnStoppedMoving_SB();
			if (focusedDataIndex < 0 || focusedDataIndex >= itemDataList.Count) return;
			var itemIndex = GetItemIndex(itemDataList[focusedDataIndex].dataId);
			if (itemIndex >= 0) OnFocusItemObject(itemList[itemIndex].gameObject);
		}
		private void OnDragStarted_SB() {
			UpdateScrollBar(false);
		}
		private void OnDragFinished_SB() {
			UpdateScrollBar(true);
		}
		private void OnMomentumMove_SB() {
			UpdateScrollBar(false);
		}
		private void OnStoppedMoving_SB() {
			// Ends the follow loop before the final sync so the two do not both write the bar.
			if (taskUpdateScrollBar != null) StopCoroutine(taskUpdateScrollBar);
			taskUpdateScrollBar = null;
			UpdateScrollBar(true);
		}
		private System.Collections.IEnumerator DoUpdateScrollBar() {
			while (true) {
				UpdateScrollBar(true);
				yield return null;
			}
		}
		protected void UpdateScrollBar() {
			UpdateScrollBar(false);
		}
		protected void UpdateScrollBar(bool directly) {
			// Directly sets the bar to the list's position now; otherwise it follows the list each frame until it stops.
			if (scrollbar == null) return;
			if (directly) {
				var range = Mathf.Max(0f, itemDataList.Count * GetItemSize() - GetClipAreaSize());
				var moved = IsVertical() ? scrollViewTransform.localPosition.y - originScrollViewLocalPos.y : originScrollViewLocalPos.x - scrollViewTransform.localPosition.x;
				// Example, vertical: with travel 1550 and the view 775 above its start, the bar is
				// 0.5; a list that fits gives 0.
				scrollbar.Set(range > 0f ? moved / range : 0f, false);
			}
			else if (taskUpdateScrollBar == null) {
				taskUpdateScrollBar = StartCoroutine(DoUpdateScrollBar());
			}
		}
		private bool IsVertical() {
			return scrollView.movement == UIScrollView.Movement.Vertical;
		}
		private float GetClipAreaSize() {
			var clip = scrollView.panel.clipRange;
			// The clip range holds the centre in x and y and the width and height in z and w.
			return IsVertical() ? clip.w : clip.z;
		}
		private UnityEngine.Vector3 GetClipAreaBL() {
			var clip = scrollView.panel.clipRange;
			// Example: a clip (0, 0, 400, 600) has its bottom-left at (-200, -300).
			return new Vector3(clip.x - clip.z * 0.5f, clip.y - clip.w * 0.5f, 0f);
		}
		private UnityEngine.Vector3 GetClipAreaTR() {
			var clip = scrollView.panel.clipRange;
			return new Vector3(clip.x + clip.z * 0.5f, clip.y + clip.w * 0.5f, 0f);
		}
		private float GetClipAreaL() {
			return GetClipAreaBL().x;
		}
		private float GetClipAreaR() {
			return GetClipAreaTR().x;
		}
		private float GetClipAreaT() {
			return GetClipAreaTR().y;
		}
		private float GetClipAreaB() {
			return GetClipAreaBL().y;
		}
		private bool IsAllItemInClipArea() {
			// Example: 4 items of 100 fit a 450 clip, so centring returns the start position and
			// AttachToMax resets.
			return itemDataList.Count * GetItemSize() <= GetClipAreaSize();
		}
		private void Move(float amount) {
			// A positive amount brings later items into view.
			Move(scrollViewTransform.localPosition + (IsVertical() ? new Vector3(0f, amount, 0f) : new Vector3(-amount, 0f, 0f)));
		}
		private void Move(UnityEngine.Vector3 targetPos) {
			// The content moves and the clip region stays: the panel's clip offset moves back by as much, and the wrap content follows.
			var moved = targetPos - scrollViewTransform.localPosition;
			scrollViewTransform.localPosition = targetPos;
			// Example: moving the view from y 0 to 100 lowers the clip offset's y by 100.
			scrollView.panel.clipOffset -= new Vector2(moved.x, moved.y);
		}
		private void ResetPosition() {
			Move(originScrollViewLocalPos);
		}
		/// <summary>
		/// True once DoInit has run through; OnEnable uses it.
		/// </summary>
		public bool started { get; protected set; }
		public enum InitialFocusType {
			/// <summary>
			/// Centres through the centre-on component, falling back to a spring.
			/// </summary>
			UseUICenterOnChild = 0,
			/// <summary>
			/// Jumps straight to the entry without a spring.
			/// </summary>
			DirectMove = 1,
		}
		public class Config {
			public string itemPrefabPath;
			public UnityEngine.GameObject itemPrefabRef;
			public InitialFocusType initialFocusType;
			public int dataIndex;
			/// <summary>
			/// A set reference wins; otherwise the prefab is loaded by path from Resources on every
			/// read.
			/// </summary>
			public UnityEngine.GameObject itemPrefab { get => itemPrefabRef != null ? itemPrefabRef : Resources.Load<UnityEngine.GameObject>(itemPrefabPath); }
		}
	}
}
