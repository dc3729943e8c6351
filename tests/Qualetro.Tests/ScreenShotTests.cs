using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ScreenShotTests
    {
        [Theory]
        [InlineData(AnchorHorizontal.Left, 0f)]
        [InlineData(AnchorHorizontal.Center, 0f)]
        [InlineData(AnchorHorizontal.Right, 540f)]
        public void CropCoversTheTargetAndPlacesItAtTheAnchor(AnchorHorizontal anchor, float x)
        {
            var option = new ScreenShotOption { width = 540, height = 540, anchorX = anchor };

            Assert.Equal(new Rect(x, 210, 540, 540), option.Crop(1080, 1920));
            Assert.Equal(new Rect(x, 210, 540, 540), option.Place(1080, 1920, 100, 100));
        }

        [Fact]
        public void CropAndPlaceKeepEachSizeOnItsOwnAxis()
        {
            var heightOnly = new ScreenShotOption { height = 960, anchorX = AnchorHorizontal.Left };
            Assert.Equal(new Rect(0, 0, 0, 960), heightOnly.Crop(1080, 1920));
            Assert.Equal(new Rect(0, 0, 0, 960), heightOnly.Place(1080, 1920, 10, 10));
            heightOnly.anchorX = AnchorHorizontal.Right;
            Assert.Equal(1080, heightOnly.Crop(1080, 1920).x);

            var stretch = new ScreenShotOption { width = -1, height = 300, cropOption = ScreenShotOption.CropOption.Stretch, scaleOption = ScreenShotOption.ScaleOption.Stretch };
            Assert.Equal(new Rect(0, 0, 1080, 300), stretch.Crop(1080, 1920));
            Assert.Equal(new Rect(0, 0, 64, 300), stretch.Place(1080, 1920, 64, 64));
            stretch.cropOption = ScreenShotOption.CropOption.PreserveSize;
            Assert.Equal(new Rect(0, 0, 1080, 300), stretch.Crop(1080, 1920));
        }
    }
}
