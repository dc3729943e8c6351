using UnityEngine;
using System;

namespace Qualetro {
    /// <summary>
    /// //[_usage example]
    /// [SerializeField] private IntRange shake;
    /// int _shake = shake;
    /// </summary>
    [System.Serializable]
    public class IntRange {
        public int min;
        public int max;

        // returns a random value in the range, use num = (int)_intRange or just num = _intRange works as well
        private int Get() {
            return UnityEngine.Random.Range(min, max);
        }

        // works as a shorthand for converting IntRange to int
        public static implicit operator int(IntRange d) {
            return d.Get();
        }
    }
}
