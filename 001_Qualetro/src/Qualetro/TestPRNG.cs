using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Qualetro {
  /// <summary>
  /// Debug benchmark: on Start, times count draws from each generator and logs the result.
  /// </summary>
  public sealed class TestPRNG : MonoBehaviour {
    private int  count;
    private long maxTime;

    private void Start() {
      count = 100000;
      var rngs = new IRandomNumberGenerator[] { new MersenneTwister(), new Xor128(), new XorshiftPlus(), new SystemRandom(), new UnityEngineRandom() };
      foreach (var rng in rngs) {
        rng.Seed("TestPRNG");
        long time = Bench(rng);
        maxTime = System.Math.Max(maxTime, time);
        Debug.Log(rng.GetType().Name + ": " + count + " draws in " + time + " ms");
      }
      Debug.Log("slowest: " + maxTime + " ms");
    }

    private long Bench(IRandomNumberGenerator rng) {
      var watch = Stopwatch.StartNew();
      for (int i = 0; i < count; i++) {
        rng.Next();
      }
      return watch.ElapsedMilliseconds;
    }
  }
}
