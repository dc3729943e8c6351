using UnityEngine;
using System;

namespace Qualetro {
    /// <summary>
    /// //[_usage example]
    /// [SerializeField] private FloatRange shake;
    /// float _shake = shake;
    /// </summary>
    [System.Serializable]
    public class FloatRange {
        public float min;
        public float max;

        // returns a random value between min and max
        float Get() {
            return UnityEngine.Random.Range(min, max);
        }

        // true when the range has no span, as an unset one (0, 0) has
        public bool empty => max <= min;

        // keeps value within min and max
        public float Clamp(float value) {
            return Mathf.Clamp(value, min, max);
        }

        // works as a shorthand for converting FloatRange to float
        public static implicit operator float(FloatRange d) {
            return d.Get();
        }
    }
}
