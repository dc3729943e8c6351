using System.Collections.Generic;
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
    }
}
