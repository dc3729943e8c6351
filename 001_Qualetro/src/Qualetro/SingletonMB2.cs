/*
 * Forwards Instance and IsExistInstance to SingletonMB<T>, so both classes share one instance per
 * T; each Instance read also copies it into this class's own _instance.
 */
using UnityEngine;

namespace Qualetro {
  public class SingletonMB2<T> : MonoBehaviour where T : MonoBehaviour {
    private static readonly object syncRoot = new System.Object();
    protected static T _instance;

    public static T Instance {
      get {
        return _instance = SingletonMB<T>.Instance;
      }
    }

    public static bool IsExistInstance() {
      return SingletonMB<T>.IsExistInstance();
    }

    static SingletonMB2() {
    }
  }
}
