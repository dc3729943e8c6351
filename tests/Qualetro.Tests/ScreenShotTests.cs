/*
 * Checks ScreenShotOption's crop and placement arithmetic on plain numbers, without an engine: the
 * capture is scaled to cover the target size, overflow is cut at the horizontal anchor, and an
 * axis without a size takes it from the scaled capture.
 */
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ScreenShotTests
    {
        [Theory]
        [InlineData(AnchorHorizontal.Left, 0f)]
        [InlineData(AnchorHorizontal.Center, 210f)]
        [InlineData(AnchorHorizontal.Right, 420f)]
        public void CropCoversTheTargetAndPlacesItAtTheAnchor(AnchorHorizontal anchor, float x)
        {
            var option = new ScreenShotOption { width = 540, height = 540, anchorX = anchor };

            // 1920x1080 scaled by 0.5 to 960x540
            Assert.Equal(new Rect(x, 0, 540, 540), option.Crop(1920, 1080));
            Assert.Equal(new Rect(x, 0, 540, 540), option.Place(1920, 1080, 100, 100));
        }

        [Fact]
        public void CropAndPlaceKeepEachSizeOnItsOwnAxis()
        {
            // one size set: the other is the scaled capture's
            var heightOnly = new ScreenShotOption { height = 960, anchorX = AnchorHorizontal.Left };
            Assert.Equal(new Rect(0, 0, 540, 960), heightOnly.Crop(1080, 1920));
            Assert.Equal(new Rect(0, 0, 540, 960), heightOnly.Place(1080, 1920, 10, 10));
            var widthOnly = new ScreenShotOption { width = 540, anchorX = AnchorHorizontal.Right };
            // Both captures scale by 0.5 to exactly 540 by 960, so nothing overflows and the Right
            // anchor still gives x = 0.
            Assert.Equal(new Rect(0, 0, 540, 960), widthOnly.Crop(1080, 1920));
            Assert.Equal(new Rect(0, 0, 540, 960), widthOnly.Place(1080, 1920, 10, 10));

            var stretch = new ScreenShotOption { width = -1, height = 300, cropOption = ScreenShotOption.CropOption.Stretch, scaleOption = ScreenShotOption.ScaleOption.Stretch };
            Assert.Equal(new Rect(0, 0, 1080, 300), stretch.Crop(1080, 1920));
            // With width -1 and stretching, Crop keeps the capture's full width 1080 while Place
            // takes the width from its target argument, 64; the height 300 is kept in both.
            Assert.Equal(new Rect(0, 0, 64, 300), stretch.Place(1080, 1920, 64, 64));
            stretch.cropOption = ScreenShotOption.CropOption.PreserveSize;
            Assert.Equal(new Rect(0, 0, 1080, 300), stretch.Crop(1080, 1920));
        }
    }
}
