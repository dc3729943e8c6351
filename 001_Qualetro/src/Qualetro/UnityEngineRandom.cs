namespace Qualetro {
  /// <summary>
  /// Shares the engine's one generator, so seeding it reseeds UnityEngine.Random for everyone.
  /// </summary>
  public sealed class UnityEngineRandom : IRandomNumberGenerator {

    public void Seed(uint seed) {
      UnityEngine.Random.InitState((int)seed);
    }
    public void Seed(string seed) {
      // FNV-1a over the characters, so the same text always gives the same sequence.
      uint hash = 2166136261;
      foreach (char c in seed) {
        hash = (hash ^ c) * 16777619;
      }
      Seed(hash);
    }

    // 0 <= value < 1, unlike Random.value, which can return 1.
    public float Next()
    {
      return UnityEngine.Random.Range(0, 0x1000000) / 16777216f;
    }
  }
}
