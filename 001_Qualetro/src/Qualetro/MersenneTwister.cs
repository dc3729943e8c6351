using System;
using Random = UnityEngine.Random;

namespace Qualetro {
  public sealed class MersenneTwister : IRandomNumberGenerator {
    private uint[] mt;
    private int    index;

    public void Seed(uint seed) {
      mt    = new uint[624];
      mt[0] = seed;
      for (int i = 1; i < mt.Length; i++) {
        mt[i] = 1812433253u * (mt[i - 1] ^ (mt[i - 1] >> 30)) + (uint)i;
      }
      index = mt.Length;
    }
    public void Seed(string seed) {
      // FNV-1a over the characters, so the same text always gives the same sequence.
      uint hash = 2166136261;
      foreach (char c in seed) {
        hash = (hash ^ c) * 16777619;
      }
      Seed(hash);
    }

    // 0 <= value < 1, from the top 24 bits of the tempered output. An unseeded generator is
    // seeded from UnityEngine.Random on first use.
    public float Next() {
      if (mt == null) {
        Seed((uint)Random.Range(int.MinValue, int.MaxValue));
      }
      if (index >= mt.Length) {
        Generate();
      }
      uint y = mt[index++];
      y ^= y >> 11;
      y ^= (y << 7) & 0x9d2c5680;
      y ^= (y << 15) & 0xefc60000;
      y ^= y >> 18;
      return (y >> 8) * (1f / 16777216f);
    }

    private void Generate() {
      for (int i = 0; i < mt.Length; i++) {
        uint y = (mt[i] & 0x80000000) | (mt[(i + 1) % mt.Length] & 0x7fffffff);
        mt[i] = mt[(i + 397) % mt.Length] ^ (y >> 1);
        if ((y & 1) != 0) {
          mt[i] ^= 0x9908b0df;
        }
      }
      index = 0;
    }

  }
}
