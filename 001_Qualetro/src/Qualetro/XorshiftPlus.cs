namespace Qualetro {
  public sealed class XorshiftPlus : IRandomNumberGenerator {
    private ulong A;
    private ulong B;

    public void Seed(uint seed) {
    }

    public void Seed(string seed) {
    }

    public float Next() {
      return 0;
    }
  }
}
