using UnityEngine;
using UnityEngine.UI;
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

        // works as a shorthand for converting FloatRange to float
        public static implicit operator float(FloatRange d) {
            return d.Get();
        }
    }
}
