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
		private Config config;
		protected System.Collections.Generic.List<ScrollViewItemBase.DataBase> itemDataList;
		protected System.Collections.Generic.List<ScrollViewItemBase> itemList;
		private UnityEngine.Transform scrollViewTransform;
		private UnityEngine.Transform wrapContentTransform;
		private UnityEngine.Vector3 originScrollViewLocalPos;
		private bool ignoreSetData;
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
		private UnityEngine.Coroutine doScaleAnimation;
		private UICenterOnChild uiCenterOnChild;
		private SpringPanel scrollbarSP;
		private UnityEngine.Coroutine taskUpdateScrollBar;
		private void Awake() {}
		private void OnEnable() {}
		public void Init(System.Collections.Generic.List<ScrollViewItemBase.DataBase> itemDataList, Config config) {}
		private System.Collections.IEnumerator DoInit() { return default; }
		private void InitFocusCenterOn(int dataIndex) {}
		private void InitFocusDirect(int dataIndex) {}
		private void StartAnimation() {}
		public void FocusItem(int dataIndex, bool isDirect = true) {}
		private void OnFocusItemObject(UnityEngine.GameObject focusedItem) {}
		protected virtual void OnBeforeCreatingItems() {}
		protected virtual void OnFocusItem(ScrollViewItemBase item) {}
		private void OnClick_ScrollUp() {}
		private void OnClick_ScrollDn() {}
		private void StartDistanceAnimation() {}
		private void StopDistanceAnimation() {}
		private System.Collections.IEnumerator DoDistanceAnimation() { return default; }
		private void StartScaleAnimation() {}
		private void StopScaleAnimation() {}
		private System.Collections.IEnumerator DoScaleAnimation() { return default; }
		public void SetDataList(System.Collections.Generic.List<ScrollViewItemBase.DataBase> itemDataList) {}
		public void SetDataList(System.Collections.Generic.List<ScrollViewItemBase.DataBase> itemDataList, bool resetPos) {}
		public void RemoveData(int dataId) {}
		public void UpdateData(ScrollViewItemBase.DataBase data, bool focus = true) {}
		protected ScrollViewItemBase.DataBase GetData(int dataId) { return default; }
		protected int GetDataIndex(int dataId) { return default; }
		private int GetItemIndex(int dataId) { return default; }
		protected virtual int GetItemSize() { return default; }
		protected virtual float GetItemHalfSize() { return default; }
		protected int GetVisibleItemCount() { return default; }
		private int GetMaxItemNum() { return default; }
		private UnityEngine.Vector3 GetItemVirtualLocalPos(int dataId) { return default; }
		public void ClearItems() {}
		private void CreateItems() {}
		private void OnUpdateListItem(UnityEngine.GameObject item, int realIndex, int dataIndex) {}
		private bool IsLastItemOutsideMin() { return default; }
		private void AttachToMax() {}
		protected void UpdateAllItem() {}
		public System.Collections.Generic.List<ScrollViewItemBase> GetVisibleItems() { return default; }
		public void UpdateVisibleItems() {}
		public void CenterOn(int dataId) {}
		public void CenterOnPrev() {}
		public void CenterOnNext() {}
		public void CenterOnDirectly(int dataId) {}
		private UnityEngine.Vector3 GetCenterLocalPos() { return default; }
		public void SetDepth(int depth) {}
		public void InitScrollBar() {}
		private void OnScrollBarPressed(UnityEngine.GameObject go, bool isPressed) {}
		private void OnScrollBarDragged(UnityEngine.GameObject go, UnityEngine.Vector2 delta) {}
		private void OnScrollBarChanged() {}
		private void OnSpringPanelFinished_SB() {}
		private void OnDragStarted_SB() {}
		private void OnDragFinished_SB() {}
		private void OnMomentumMove_SB() {}
		private void OnStoppedMoving_SB() {}
		private System.Collections.IEnumerator DoUpdateScrollBar() { return default; }
		protected void UpdateScrollBar() {}
		protected void UpdateScrollBar(bool directly) {}
		private bool IsVertical() { return default; }
		private float GetClipAreaSize() { return default; }
		private UnityEngine.Vector3 GetClipAreaBL() { return default; }
		private UnityEngine.Vector3 GetClipAreaTR() { return default; }
		private float GetClipAreaL() { return default; }
		private float GetClipAreaR() { return default; }
		private float GetClipAreaT() { return default; }
		private float GetClipAreaB() { return default; }
		private bool IsAllItemInClipArea() { return default; }
		private void Move(float amount) {}
		private void Move(UnityEngine.Vector3 targetPos) {}
		private void ResetPosition() {}
		public bool started { get; protected set; }
		public enum InitialFocusType {
			UseUICenterOnChild = 0,
			DirectMove = 1,
		}
		public class Config {
			public string itemPrefabPath;
			public UnityEngine.GameObject itemPrefabRef;
			public InitialFocusType initialFocusType;
			public int dataIndex;
			public UnityEngine.GameObject itemPrefab { get => default; }
		}
	}
}
