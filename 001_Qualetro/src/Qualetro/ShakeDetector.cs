/*
 * A Unity component with a static, argument-free onShakeDetected event and inspector-set values
 * for the accelerometer update interval, low-pass kernel width, shake detection threshold and
 * repeat delay, beside private fields for a filter factor, a working threshold and the
 * acceleration vectors.
 */
using UnityEngine;

namespace Qualetro {
public sealed class ShakeDetector : MonoBehaviour {
  public delegate void ShakeDetectedHandler();
  /// <summary>
  /// Static, so handlers subscribe without needing a reference to any ShakeDetector object.
  /// </summary>
  public static event ShakeDetectedHandler onShakeDetected;

  private static ShakeDetector _instance;
  public static ShakeDetector instance {
    get {
      return default;
    }
  }

  [Space]
  [SerializeField] private float accelerometerUpdateInterval;

  [SerializeField] private float lowPassKernelWidthInSeconds;

  private float lowPassFilterFactor;

  [SerializeField] private float shakeDetectionThreshold;
  private float detectionThreshold;

  [Space(8)]
  [SerializeField] private float repeatDelay;

  private Vector3  lowPassValue;
  private Vector3  acceleration;
  private Vector3  deltaAcceleration;

  private float   fired;


  private void OnDestroy() {
  }

  private void Start() {
  }

  private void Update() {
  }

  override public string ToString() {
    return null;
  }
}
}
