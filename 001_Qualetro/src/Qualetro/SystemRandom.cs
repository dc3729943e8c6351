using System;
using Random = UnityEngine.Random;


namespace Qualetro {
  public sealed class SystemRandom : IRandomNumberGenerator {
    private System.Random rng;

    public void Seed(uint seed) {
      rng = new System.Random((int)seed);
    }
    public void Seed(string seed) {
      // FNV-1a over the characters, so the same text always gives the same sequence.
      uint hash = 2166136261;
      foreach (char c in seed) {
        hash = (hash ^ c) * 16777619;
      }
      Seed(hash);
    }

    // 0 <= value < 1. An unseeded generator is seeded from UnityEngine.Random on first use.
    public float Next() {
      if (rng == null) {
        rng = new System.Random(Random.Range(int.MinValue, int.MaxValue));
      }
      return rng.Next(0x1000000) / 16777216f;
    }
  }
}
