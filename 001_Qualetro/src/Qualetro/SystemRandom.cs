using System;
using Random = UnityEngine.Random;


namespace Qualetro {
  public sealed class SystemRandom : IRandomNumberGenerator {
    private System.Random rng;

    public void Seed(uint seed) {
    }
    public void Seed(string seed) {
    }

    public float Next() {
      return 0;
    }
  }
}
