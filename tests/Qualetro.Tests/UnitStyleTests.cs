/*
 * Checks how a UnitStyle, filled from JSON with five ball scales and a level flag, resolves prefab
 * paths and scales for each unit type. It reads from the shared CommonUnitStyles instance that is
 * loaded from resources.
 */
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class UnitStyleTests : EngineTest
    {
        [Fact]
        public void UnitStyleTakesSpecialUnitsFromCommonUnitStylesInResources()
        {
            UnitStyle style = ScriptableObject.CreateInstance<UnitStyle>();
            JsonUtility.FromJsonOverwrite("{\"_ballScales\": [1, 2, 3, 4, 5], \"_hasLevel\": true}", style);

            Assert.Same(CommonUnitStyles.Instance, CommonUnitStyles.Instance);
            Assert.Equal(new[] { "Game/Coin", "Game/Bomb", "Game/Magnet", "Game/LevelUp", "Game/Chest" }, CommonUnitStyles.Instance.prefabs);
            // Coin has an entry in the common table, so its path comes from there whatever level
            // is passed. Garbge has no entry and gives a null or empty path.
            Assert.Equal("Game/Coin", style.GetUnitPrefab(UnitType.Coin, 3));
            Assert.True(string.IsNullOrEmpty(style.GetUnitPrefab(UnitType.Garbge, 0)));

            // level + 1, clamped by a range unless it is empty
            FloatRange range = CommonUnitStyles.Instance[UnitType.Coin].scaleRange;
            Assert.Equal(2f, style.GetUnitScale(UnitType.Coin, 1));
            // At level 4, 4 + 1 = 5, which is over the coin range from the common styles and comes
            // down to 3.
            Assert.Equal(3f, style.GetUnitScale(UnitType.Coin, 4, 0, range));
            Assert.Equal(5f, style.GetUnitScale(UnitType.Coin, 4, 0, new FloatRange()));
            // the ball's scale, offset by the style
            Assert.Equal(4f, style.GetUnitScale(UnitType.Bomb, 1));
            // The reverse lookup takes a scale of 4 back to index 3, where 4 sits in the ball
            // scales.
            Assert.Equal(3, style.GetUnitScaleIndex(UnitType.Bomb, 1, 4f));
            // a table of its own, nothing past its end
            Assert.Equal(2f, style.GetUnitScale(UnitType.Magnet, 1));
            Assert.Equal(0f, style.GetUnitScale(UnitType.Magnet, 3));
            // A scale of 1.8 in the magnet table looks up to index 1.
            Assert.Equal(1, style.GetUnitScaleIndex(UnitType.Magnet, 0, 1.8f));
        }
    }
}
