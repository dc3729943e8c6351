/*
 * Exercises the extension helpers on strings, vectors, quaternions, collections, bounds,
 * colliders, colours and materials. It also covers HSBColor, the SinLookup table and the
 * Douglas-Peucker reduction behind PolygonColliderOptimizer. Each test calls a helper on small
 * hand-made inputs and compares the result with values worked out by hand, including empty,
 * malformed and culture-dependent input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Qualetro.Tests
{
    public class ValueHelperTests : EngineTest
    {
        [Fact]
        public void StringsParseToVectorsRotationsColoursAndNumbers()
        {
            Assert.Equal(new Vector3(1.5f, -2f, 3f), "1.5,-2,3".ToVector3());
            Assert.Equal(new Vector3(1.5f, -2f, 3f), "1.5,-2,3".ToVector3());
            // An empty string gives back the default that is passed in, rather than throwing.
            Assert.Equal(Vector3.one, "".ToVector3(Vector3.one));
            Assert.Equal(new Vector2(4f, 0.25f), "4,0.25".ToVector2());
            Quaternion q = Quaternion.Euler(0f, 90f, 45f);
            // The Euler angles are written as the whole numbers 0, 90 and 45. Parsing that string
            // returns a rotation within 0.01 degrees of q.
            Assert.Equal("0,90,45", q.ToStringCodeCompact());
            Assert.True(Quaternion.Angle(q, q.ToStringCodeCompact().ToQuaternion()) < 0.01f);
            // A part that is not a number becomes 0 instead of failing the whole array.
            Assert.Equal(new[] { 1f, 2f, 0f }, "1|2|x".ToFloatArray());
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            // Under German culture the comma is the decimal separator. "1.5" still parses as 1.5,
            // so ToFloatArray does not follow the current culture. The finally block puts the old
            // culture back for the tests that follow.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(new[] { 1.5f, 2f }, "1.5|2".ToFloatArray());
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(new[] { 1, -3 }, "1|-3".ToIntArray());
            // rgb() channels are divided by 255, so 127.5 gives 0.5, and the missing alpha becomes
            // 1.
            Assert.Equal(new Color(1f, 0.5f, 0f, 1f), "rgb(255, 127.5, 0)".ToColor());
            Assert.Equal(new Color(1f, 0f, 0f, 1f), "#FF0000".ToColor());
            // Eight hex digits put alpha last: 0x33 is 51, and 51 / 255 = 0.2.
            Assert.Equal(new Color(0f, 1f, 0f, 0.2f), "00FF0033".HtmlToColor(1f));
            // Five hex digits and a vector part that is not a number both throw FormatException.
            Assert.Throws<FormatException>(() => "#12345".ToColor());
            Assert.Throws<FormatException>(() => "1,x,3".ToVector3());
        }

        [Fact]
        public void VectorsAndRotationsGiveCodesDirectionsAndCoordinateSystems()
        {
            Assert.Equal("1.5,2,-3", new Vector3(1.5f, 2f, -3f).ToStringCode());
            // The precision argument of 2 rounds 1.235 to 1.24.
            Assert.Equal("1.24,0.5", new Vector2(1.235f, 0.5f).ToStringCode(2));
            // Compact codes write x, z and then y, each cut toward zero to its whole part: 1.7 to
            // 1, -3.9 to -3 and 2.2 to 2. Zero parts are left empty, so the zero vector gives an
            // empty string.
            Assert.Equal("1,-3,2", new Vector3(1.7f, 2.2f, -3.9f).ToStringCodeCompact());
            Assert.Equal(",,2", new Vector3(0f, 2f, 0f).ToStringCodeCompact());
            Assert.Equal("", Vector3.zero.ToStringCodeCompact());
            // Halves go away from zero here, so 1.5 becomes 2 and -2.5 becomes -3. Rounding half
            // to even would give -2.
            Assert.Equal(new Vector3(2f, -3f, 0f), new Vector3(1.5f, -2.5f, 0.4f).ToRound());
            // In these samples the index follows the largest component: forward gives 0, right
            // gives 2, and the mostly upward (-1, 5, -1) gives 5.
            Assert.Equal(new[] { 0, 2, 5 }, new[] { Vector3.forward, Vector3.right, new Vector3(-1f, 5f, -1f) }.Select(v => v.ToDirIndex()));
            // With two points, the direction runs from the first to the second. Here it is mainly
            // along +x, so it gets index 2, the same as right.
            Assert.Equal(2, Vector3.zero.ToDirIndex(new Vector3(3f, 0f, 0.5f)));
            // Rotations use a four-way index of yaw in quarter turns, and 45 degrees still falls
            // on 0.
            Assert.Equal(new[] { 0, 0, 1, 2, 3 }, new[] { 0f, 45f, 100f, 200f, 300f }.Select(y => Quaternion.Euler(0f, y, 0f).ToDirIndex()));
            // Taken relative to a yaw of 90, the yaw of 300 is 210 degrees further round, which is
            // index 2.
            Assert.Equal(2, Quaternion.Euler(0f, 300f, 0f).ToDirIndex(Quaternion.Euler(0f, 90f, 0f)));
            Assert.Equal(new Vector3(1f, 0f, 3f), new Vector3(1f, 2f, 3f).ToVector3xz());

            // toQualetro negates the z angle, so (10, 20, 30) becomes Euler(10, 20, -30). normal
            // keeps the angles as they are given.
            Assert.True(Quaternion.Angle(Quaternion.Euler(10f, 20f, -30f), new Vector3(10f, 20f, 30f).ToQuaternion(COORDINATE_SYSTEM.toQualetro)) < 0.01f);
            Assert.True(Quaternion.Angle(Quaternion.Euler(10f, 20f, 30f), new Vector3(10f, 20f, 30f).ToQuaternion(COORDINATE_SYSTEM.normal)) < 0.01f);
            Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 0f, 90f), new Vector2(10f, 95f).ToQuaternion(COORDINATE_SYSTEM.normal)) < 0.01f);
            // OBJECT2PLANE turns a pure 30-degree yaw into the identity.
            Assert.True(Quaternion.Angle(Quaternion.identity, Quaternion.Euler(0f, 30f, 0f).ToQuaternion(COORDINATE_SYSTEM.OBJECT2PLANE)) < 0.01f);
            // To90 drops x and snaps the yaw to a multiple of 90. A yaw of 137 goes down to 90,
            // not to the nearer 180.
            Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 90f, 0f), Quaternion.Euler(10f, 137f, 0f).To90()) < 0.01f);
        }

        [Fact]
        public void CollectionHelpersShuffleJoinAndCompareFairly()
        {
            // Shuffle() draws from UnityEngine.Random, and Shuffle(rnd) draws from a separately
            // seeded System.Random. Seeding both makes the counts repeatable.
            UnityEngine.Random.InitState(7);
            var rnd = new System.Random(7);
            var orders = Enumerable.Range(0, 6000).Select(_ => string.Concat(new[] { 1, 2, 3 }.Shuffle())).GroupBy(s => s).ToList();
            var seeded = Enumerable.Range(0, 6000).Select(_ => string.Concat(new[] { 1, 2, 3 }.Shuffle(rnd))).GroupBy(s => s).ToList();

            // every order of three about 1000 times in 6000 (a biased shuffle gives 889 or 1111)
            Assert.Equal(6, orders.Count);
            // The band of 920 to 1080 is tight enough to reject the 889 and 1111 counts.
            Assert.All(orders.Concat(seeded), g => Assert.InRange(g.Count(), 920, 1080));
            Assert.Equal("", new string[0].Join(","));
            Assert.Equal("1;2", new[] { 1, 2 }.Join(";"));
            // The casts send these calls to the Contains overload for the non-generic IEnumerable.
            Assert.True(((IEnumerable)new[] { 1, 2 }).Contains(2));
            Assert.False(((IEnumerable)new[] { "a" }).Contains(new string('b', 1)));
            Assert.Equal(new[] { "1", "2" }, new List<int> { 1, 2 }.ToStringArray());
            // Choice on an empty list returns the element type's default of 0 instead of throwing.
            Assert.Equal(0, new List<int>().Choice(rnd));
            Assert.Equal(2, new[] { 5, 7, 5 }.LastIndexOf(5));
            // Splice(1, 2) takes out the two items from index 1 and leaves [1, 4].
            Assert.Equal(new[] { 1, 4 }, new[] { 1, 2, 3, 4 }.Splice(1, 2));
            // The mean of 1 and 3 is 2, and the squared deviations are 1 and 1. Their sum of 2
            // divided by n - 1 = 1 gives 2, where dividing by n would give 1.
            Assert.Equal(2f, new List<float> { 1f, 3f }.Variance());
            // Get falls back to the given default when the key is absent.
            Assert.Equal("x", new Dictionary<int, string>().Get(3, "x"));
            Assert.Equal(FontStyle.BoldAndItalic, FontStyle.Bold.SetFlag(FontStyle.Italic));
            Assert.Equal(FontStyle.Bold, "bold".ConvertTo<FontStyle>());
            // 1,999,999 is shown as 2M, which is rounded rather than cut down.
            Assert.Equal("2M", 1999999.FormatNumber());
            // The dotted path walks the members of an anonymous object, first a and then b.
            Assert.Equal(4, new { a = new { b = 4 } }.GetNestedObject<int>("a.b"));
        }

        [Fact]
        public void BoundsCollidersColoursAndMaterialsAreAdjusted()
        {
            // The centre is (1, 0, 2) and the size is (2, 2, 4). Top and Bottom read z as 2 ± 2,
            // and Left and Right read x as 1 ± 1.
            var bounds = new Bounds(new Vector3(1f, 0f, 2f), new Vector3(2f, 2f, 4f));
            var box = new GameObject("Box").AddComponent<BoxCollider>();
            var particles = new Material(Shader.Find("Particles/Additive"));
            particles.SetColor("_TintColor", Color.white);

            Assert.Equal(new[] { 4f, 0f, 0f, 2f }, new[] { bounds.Top(), bounds.Bottom(), bounds.Left(), bounds.Right() });
            box.SetCenterY(2f);
            // SetCenterY replaces only y with 2. AddCenter then adds to the whole centre, giving
            // (1, 3, 1).
            box.AddCenter(new Vector3(1f, 1f, 1f));
            Assert.Equal(new Vector3(1f, 3f, 1f), box.center);
            // Darken takes r, g and b from 0.5 to 0.3 and leaves alpha at 1.
            Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), new Color(0.5f, 0.5f, 0.5f, 1f).Darken());
            Assert.Equal(new Color(1f, 0f, 0f, 0.4f), Color.red.WithA(0.4f));
            // only the colour property the shader has is written
            particles.SetAlpha(0.5f);
            particles.SetBrightness(0.5f);
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.75f), particles.GetColor("_TintColor"));
            Assert.False(particles.HasProperty("_Color"));
        }

        [Fact]
        public void ColourAndTrigonometryTablesConvert()
        {
            var orange = new Color(1f, 0.5f, 0f, 0.8f);
            HSBColor hsb = HSBColor.FromColor(orange);
            Color back = hsb.ToColor();

            // Orange (1, 0.5, 0) has a hue of 30 degrees, stored as a fraction of a full turn.
            Assert.Equal(30f / 360f, hsb.h, 4);
            Assert.Equal(1f, hsb.s, 4);
            Assert.Equal(0.8f, hsb.a, 4);
            Assert.True(Mathf.Abs(back.r - 1f) + Mathf.Abs(back.g - 0.5f) + Mathf.Abs(back.b) < 1e-4f);
            // A hue of 2/3 is 240 degrees, which is pure blue.
            Assert.Equal(Color.blue, new HSBColor(2f / 3f, 1f, 1f).ToColor());
            // hues 0.1 and 0.9 meet across red: 0.1, 0.0 (or 1.0), 0.9
            float red = HSBColor.Lerp(new HSBColor(0.1f, 1f, 1f), new HSBColor(0.9f, 1f, 1f), 0.5f).h;
            Assert.True(red < 1e-4f || red > 1f - 1e-4f);
            // At t = 1 the hue ends exactly on the target, whichever way round the lerp goes.
            Assert.Equal(0.9f, HSBColor.Lerp(new HSBColor(0.1f, 1f, 1f), new HSBColor(0.9f, 1f, 1f), 1f).h, 4);
            Assert.Equal(0.1f, HSBColor.Lerp(new HSBColor(0.9f, 1f, 1f), new HSBColor(0.1f, 1f, 1f), 1f).h, 4);
            // SinLookup takes degrees. The cases of 210 and -90 check that angles past 180 and
            // negative angles map into the table.
            Assert.Equal(0.5f, SinLookup.Sin(30f), 4);
            Assert.Equal(1f, SinLookup.Sin(90f), 4);
            Assert.Equal(-0.5f, SinLookup.Sin(210f), 4);
            Assert.Equal(-1f, SinLookup.Sin(-90f), 4);
            Assert.Equal(0.5f, SinLookup.Cos(60f), 4);
            Assert.Equal(1f, SinLookup.Tan(45f), 4);
            // The radian form is only checked to two decimal places.
            Assert.Equal(1f, SinLookup.SinWithRadian(Mathf.PI / 2f), 2);
        }

        [Fact]
        public void PolygonColliderOptimizerReducesPathsByTolerance()
        {
            var go = new GameObject("Shape");
            var coll = go.AddComponent<PolygonCollider2D>();
            // The bottom edge has a midpoint 0.01 off the straight line, and the top edge has a
            // peak 0.5 above it.
            var shape = new[] { new Vector2(0f, 0f), new Vector2(1f, 0.01f), new Vector2(2f, 0f), new Vector2(2f, 2f), new Vector2(1f, 2.5f), new Vector2(0f, 2f) };
            coll.SetPath(0, shape);
            var optimizer = go.AddComponent<PolygonColliderOptimizer>();

            JsonUtility.FromJsonOverwrite("{\"tolerance\": 0.1}", optimizer);
            // The tolerance is written through JSON, and OnValidate is then sent by message so the
            // optimizer reduces the collider path again.
            optimizer.SendMessage("OnValidate");
            // With a tolerance of 0.1 only the 0.01 bump is dropped. At 1 the 0.5 peak goes too,
            // and at 0 every point is kept.
            Assert.Equal(new[] { shape[0], shape[2], shape[3], shape[4], shape[5] }, coll.GetPath(0));
            JsonUtility.FromJsonOverwrite("{\"tolerance\": 1}", optimizer);
            optimizer.SendMessage("OnValidate");
            Assert.Equal(new[] { shape[0], shape[2], shape[3], shape[5] }, coll.GetPath(0));
            JsonUtility.FromJsonOverwrite("{\"tolerance\": 0}", optimizer);
            optimizer.SendMessage("OnValidate");
            Assert.Equal(shape, coll.GetPath(0));
            // a closed path keeps its repeated end point; two points stay as they are
            var closed = shape.Append(shape[0]).ToList();
            // The closed path reduces to the same points as the tolerance-1 result, plus the
            // repeated first point.
            Assert.Equal(new[] { shape[0], shape[2], shape[3], shape[5], shape[0] }, ShapeOptimizationHelper.DouglasPeuckerReduction(closed, 1));
            Assert.Equal(2, ShapeOptimizationHelper.DouglasPeuckerReduction(shape.Take(2).ToList(), 1).Count);
        }
    }
}
