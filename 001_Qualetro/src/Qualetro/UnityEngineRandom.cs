namespace Qualetro {
  public sealed class UnityEngineRandom : IRandomNumberGenerator {

    public void Seed(uint seed) {
    }
    public void Seed(string seed) {
    }

    public float Next()
    {
      return 0;
    }
  }
}
