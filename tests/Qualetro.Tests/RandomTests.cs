/*
 * Checks the random-number layer: each generator must replay a sequence from a numeric or text
 * seed and give spread-out floats in [0, 1), the twister must match its reference outputs, PRNG<T>
 * must shape one seeded stream into ranges, picks, strings and triangular and normal draws, and
 * IntRange and FloatRange must convert to values inside their bounds.
 */
using System;
using System.Linq;
using Xunit;

namespace Qualetro.Tests
{
    public class RandomTests : EngineTest
    {
        [Theory]
        [InlineData(typeof(MersenneTwister))]
        [InlineData(typeof(Xor128))]
        [InlineData(typeof(XorshiftPlus))]
        [InlineData(typeof(SystemRandom))]
        [InlineData(typeof(UnityEngineRandom))]
        public void SameSeedGivesSameSequence(Type type)
        {
            // Each call builds a fresh generator through its parameterless constructor, so two
            // calls with the same seed start from the same state and their 200 draws can be
            // compared element by element.
            float[] Draw(Action<IRandomNumberGenerator> seed)
            {
                var rng = (IRandomNumberGenerator)Activator.CreateInstance(type);
                seed(rng);
                return Enumerable.Range(0, 200).Select(_ => rng.Next()).ToArray();
            }

            float[] byNumber = Draw(r => r.Seed(42u));
            float[] byText = Draw(r => r.Seed("stage-7"));

            Assert.Equal(byNumber, Draw(r => r.Seed(42u)));
            Assert.NotEqual(byNumber, Draw(r => r.Seed(43u)));
            Assert.Equal(byText, Draw(r => r.Seed("stage-7")));
            Assert.NotEqual(byText, Draw(r => r.Seed("stage-8")));
            // The upper bound is the largest float below 1, so a draw of exactly 1.0 fails.
            Assert.All(byNumber.Concat(byText), v => Assert.InRange(v, 0f, 0.99999994f));
            Assert.True(byNumber.Distinct().Count() > 190);
            Assert.InRange(byNumber.Average(), 0.4f, 0.6f);
        }

        [Fact]
        public void MersenneTwisterMatchesTheReferenceSequence()
        {
            var mt = new MersenneTwister();
            mt.Seed(5489u);

            // MT19937's first two outputs for its default seed are 3499211612 and 581869302.
            Assert.Equal((3499211612u >> 8) / 16777216f, mt.Next());
            // Shifting out the low 8 bits keeps 24, which a float holds exactly, and dividing by
            // 2^24 maps them into [0, 1); 3499211612 >> 8 is 13668795, about 0.8147.
            Assert.Equal((581869302u >> 8) / 16777216f, mt.Next());
        }

        [Fact]
        public void PrngDrawsFromOneSeededGenerator()
        {
            var rng = new Xor128();
            rng.Seed("prng");
            var prng = new PRNG<Xor128>(rng);
            var ints = Enumerable.Range(0, 2000).Select(_ => prng.Range(3, 7)).ToArray();
            var split = Enumerable.Range(0, 2000).Select(_ => prng.Range(-5, -2, 2, 5)).ToArray();
            var picks = Enumerable.Range(0, 2000).Select(_ => prng.Choice(new[] { 1, 3, 0 }, 8)).ToArray();
            var tri = Enumerable.Range(0, 4000).Select(_ => prng.Triangular(1f, 3f, 2.5f)).ToArray();
            var gauss = Enumerable.Range(0, 4000).Select(_ => prng.Gauss(10f, 2f)).ToArray();

            // Only 3 to 6 appear, so the integer Range excludes its upper bound; the four-argument
            // form draws from the two half-open spans [-5, -2) and [2, 5).
            Assert.Equal(new[] { 3, 4, 5, 6 }, ints.Distinct().OrderBy(v => v));
            Assert.Equal(new[] { -5, -4, -3, 2, 3, 4 }, split.Distinct().OrderBy(v => v));
            Assert.InRange(prng.Range(2.5f, 4f), 2.5f, 4f);
            Assert.False(prng.RandomBool(0f));
            Assert.True(prng.RandomBool(1f));
            Assert.Equal(-1, prng.RandomPN(0f));
            Assert.Contains(prng.Choice(new[] { 7, 8, 9 }), new[] { 7, 8, 9 });
            // weights 1 and 3 of 8: the rest of the total picks nothing
            Assert.InRange(picks.Count(p => p == 1), 650, 850);
            Assert.InRange(picks.Count(p => p == -1), 900, 1100);
            Assert.DoesNotContain(2, picks);
            string text = prng.RandomString(16);
            Assert.Equal(16, text.Length);
            Assert.All(text, c => Assert.Contains(c, PRNG<Xor128>.AVAILABLE_CHARS));
            Assert.All(tri, v => Assert.InRange(v, 1f, 3f));
            // A triangular draw on (1, 3) with mode 2.5 has mean (1 + 3 + 2.5) / 3 ≈ 2.167, which
            // these bounds bracket.
            Assert.InRange(tri.Average(), 2.1f, 2.23f);
            Assert.InRange(gauss.Average(), 9.9f, 10.1f);
            // The root mean square distance from 10 estimates the standard deviation, expected
            // near 2.
            Assert.InRange(Math.Sqrt(gauss.Select(v => (v - 10.0) * (v - 10.0)).Average()), 1.9, 2.1);
        }

        [Fact]
        public void RangesConvertToRandomValuesWithin()
        {
            var ints = new IntRange { min = 2, max = 4 };
            var floats = new FloatRange { min = 0.5f, max = 1.5f };

            // Casting an IntRange {2, 4} yields only 2 and 3, so its max is exclusive; Clamp below
            // pulls 7 down to the FloatRange's max of 1.5.
            Assert.Equal(new[] { 2, 3 }, Enumerable.Range(0, 200).Select(_ => (int)ints).Distinct().OrderBy(v => v));
            Assert.All(Enumerable.Range(0, 200).Select(_ => (float)floats), v => Assert.InRange(v, 0.5f, 1.5f));
            Assert.Equal(1.5f, floats.Clamp(7f));
            Assert.False(floats.empty);
        }
    }
}
