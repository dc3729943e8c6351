/*
 * Gives a MonoBehaviour type T one shared instance: the first Instance read reuses an active T
 * already loaded or, failing that, adds T to a new GameObject named after the type, then marks
 * that object to survive scene loads.
 */
using UnityEngine;

namespace Qualetro {
  public class SingletonMB<T> : MonoBehaviour where T : MonoBehaviour {
    private static readonly object syncRoot = new System.Object();
    protected static T _instance;

    public static T Instance {
      get {
        if (_instance == null) {
          lock (syncRoot) {
            if (_instance == null) {
              _instance = FindObjectOfType<T>();
              if (_instance == null) {
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
              }
              DontDestroyOnLoad(_instance.gameObject);
            }
          }
        }
        return _instance;
      }
    }

    /// <summary>
    /// Only checks the cached field, so unlike Instance it never searches or creates.
    /// </summary>
    public static bool IsExistInstance() {
      return _instance != null;
    }

    static SingletonMB() {
    }
  }
}
