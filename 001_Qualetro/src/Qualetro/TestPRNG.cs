/*
 * A Unity component with a private Bench method accepting any IRandomNumberGenerator.
 */
using UnityEngine;

namespace Qualetro {
  public sealed class TestPRNG : MonoBehaviour {
    private int  count;
    private long maxTime;

    private void Start() {
    }

    private long Bench(IRandomNumberGenerator rng) {
      return 0;
    }
  }
}
