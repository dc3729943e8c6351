using System.Collections.Generic;
using System.Linq;
using Essential.CascadeWindow;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class WidgetTests : EngineTest
    {
        [Fact]
        public void FallThroughCatcherPassesPressDragAndReleaseOn()
        {
            FallThroughCatcher catcher = FallThroughCatcher.Instance;
            List<string> seen = new List<string>();
            catcher.onPress += pressed => seen.Add((pressed ? "press " : "release ") + UICamera.lastEventPosition);
            catcher.onDrag += delta => seen.Add("drag " + delta);

            UICamera.lastEventPosition = new Vector2(100f, 200f);
            UICamera.Notify(UICamera.fallThrough, "OnPress", true);
            Assert.True(catcher.isPressing);
            UICamera.Notify(UICamera.fallThrough, "OnDrag", new Vector2(5f, -3f));
            Assert.True(catcher.isRunningDrag);
            UICamera.Notify(UICamera.fallThrough, "OnDragEnd", null);
            UICamera.lastEventPosition = new Vector2(105f, 197f);
            UICamera.Notify(UICamera.fallThrough, "OnPress", false);

            Assert.False(catcher.isPressing);
            Assert.False(catcher.isRunningDrag);
            Assert.Equal(new[] { "press " + new Vector2(100f, 200f), "drag " + new Vector2(5f, -3f), "release " + new Vector2(105f, 197f) }, seen);
        }

        private sealed class NumberItem : ScrollViewItemBase
        {
        }

        private sealed class NumberList : ScrollViewListBase
        {
            public int focused = -1;

            protected override void OnFocusItem(ScrollViewItemBase item) => focused = item.GetDataId();
        }

        private static List<ScrollViewItemBase.DataBase> Numbers(int count) =>
            Enumerable.Range(0, count).Select(i => new ScrollViewItemBase.DataBase { dataId = i }).ToList<ScrollViewItemBase.DataBase>();

        [Fact]
        public void ScrollListSetsOneItemADataAndWrapsThemAsItMoves()
        {
            // The scene: a vertical scroll view (panel clip 300 x 200 around its origin) holding the wrap content, 100 a row.
            NumberList list = null;
            EngineHost.RegisterScene("List", () => list = new GameObject("List").AddComponent<NumberList>());
            EngineHost.LoadScene("List");
            Transform view = list.transform.Find("scrollView");
            view.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
            view.gameObject.AddComponent<UIPanel>();
            view.gameObject.AddComponent<CascadeWindow>();
            list.transform.Find("wrapContent").SetParent(view, false);
            view.Find("wrapContent").gameObject.AddComponent<CascadeObjectExtend>();
            GameObject template = new GameObject("Item", typeof(NumberItem));
            UIScrollBar bar = list.transform.Find("scrollbar").GetComponent<UIScrollBar>();
            List<NumberItem> Items() => view.GetComponentsInChildren<NumberItem>().ToList();
            int[] Shown() => Items().OrderByDescending(i => i.transform.localPosition.y).Select(i => i.GetDataId()).ToArray();

            list.Init(Numbers(10), new ScrollViewListBase.Config { itemPrefabRef = template, initialFocusType = ScrollViewListBase.InitialFocusType.DirectMove });
            EngineHost.RunFrames(2);
            // Two rows show; one more at each end is kept for wrapping.
            Assert.Equal(new[] { 0, 1, 2, 3 }, Shown());
            Assert.Equal(0, list.focused);

            list.FocusItem(7);
            Assert.Equal(new[] { 5, 6, 7, 8 }, Shown());
            Assert.Equal(7, list.focused);
            Assert.Equal(new Vector3(0f, 700f, 0f), view.localPosition);

            // The down button springs to the next item; at the end the bar is full.
            GameObject down = list.transform.Find("btnScrollDn").gameObject;
            down.AddComponent<BoxCollider>();
            UICamera.Notify(down, "OnClick", null);
            EngineHost.RunSeconds(2f);
            Assert.Equal(new[] { 6, 7, 8, 9 }, Shown());
            Assert.Equal(8, list.focused);
            Assert.Equal(1f, bar.value);

            // Removing the last row pulls the list back so the new last row ends at the bottom edge.
            list.RemoveData(9);
            Assert.Equal(750f, view.localPosition.y);
            Assert.Equal(new[] { 6, 7, 8 }, Shown());

            // A shorter list gets one item a row, from the top.
            list.SetDataList(Numbers(3), true);
            EngineHost.RunFrame();
            Assert.Equal(new[] { 0, 1, 2 }, Shown());
        }
    }
}
