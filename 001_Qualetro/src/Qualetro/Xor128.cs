namespace Qualetro {
  public sealed class Xor128 : IRandomNumberGenerator {
    private uint x;
    private uint y;
    private uint z;
    private uint w;

    public Xor128() {
      Reset();
    }

    private void Reset() {
      x = 123456789;
      y = 362436069;
      z = 521288629;
      w = 88675123;
    }

    public void Seed(uint seed) {
      Reset();
      w = seed;
    }

    public void Seed(string seed) {
      Seed(HashSeed(seed));
    }

    // FNV-1a over the characters, so the same text always gives the same sequence.
    private uint HashSeed(string seed) {
      uint hash = 2166136261;
      foreach (char c in seed) {
        hash = (hash ^ c) * 16777619;
      }
      return hash;
    }

    // 0 <= value < 1, from the top 24 bits of the next state.
    public float Next() {
      uint t = x ^ (x << 11);
      x = y;
      y = z;
      z = w;
      w = (w ^ (w >> 19)) ^ (t ^ (t >> 8));
      return (w >> 8) * (1f / 16777216f);
    }
  }
}
