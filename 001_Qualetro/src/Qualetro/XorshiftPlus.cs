namespace Qualetro {
  public sealed class XorshiftPlus : IRandomNumberGenerator {
    private ulong A;
    private ulong B;

    public XorshiftPlus() {
      Seed(0);
    }

    // Two steps of a 64-bit LCG spread the seed over both words, which are then never both 0.
    public void Seed(uint seed) {
      A = seed * 6364136223846793005UL + 1442695040888963407UL;
      B = A * 6364136223846793005UL + 1442695040888963407UL;
    }

    public void Seed(string seed) {
      // FNV-1a over the characters, so the same text always gives the same sequence.
      uint hash = 2166136261;
      foreach (char c in seed) {
        hash = (hash ^ c) * 16777619;
      }
      Seed(hash);
    }

    // 0 <= value < 1: the top 23 bits of the sum become the mantissa of a double in [1, 2),
    // few enough that the float result never rounds up to 1.
    public float Next() {
      ulong s1 = A;
      ulong s0 = B;
      A = s0;
      s1 ^= s1 << 23;
      B = s1 ^ s0 ^ (s1 >> 17) ^ (s0 >> 26);
      var u = new UnionEx { bits = (((B + s0) >> 41) << 29) | 0x3FF0000000000000UL };
      return (float)(u.val - 1.0);
    }
  }
}
