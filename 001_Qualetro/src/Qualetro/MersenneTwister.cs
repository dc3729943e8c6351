using System;
using Random = UnityEngine.Random;

namespace Qualetro {
  public sealed class MersenneTwister : IRandomNumberGenerator {
    private uint[] mt;
    private int    index;

    public void Seed(uint seed) {
    }
    public void Seed(string seed) {
    }

    public float Next() {
      return 0;
    }

    private void Generate() {
    }

  }
}
