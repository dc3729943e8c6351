namespace Qualetro {
  public sealed class Xor128 : IRandomNumberGenerator {
    private uint x;
    private uint y;
    private uint z;
    private uint w;

    private void Reset() { }

    public void Seed(uint seed) {
    }

    public void Seed(string seed) {
    }

    private uint Seed_(string seed) {
      uint sn = 0;
      return sn;
    }

    public float Next() {
      return 0;
    }
  }
}
