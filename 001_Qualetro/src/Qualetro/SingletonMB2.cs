using UnityEngine;

namespace Qualetro {
  public class SingletonMB2<T> : MonoBehaviour where T : MonoBehaviour {
    private static readonly object syncRoot = new System.Object();
    protected static T _instance;

    public static T instance {
      get {
        return default;
      }
    }

    public static bool IsExistInstance() {
      return false;
    }

    static SingletonMB2() {
    }
  }
}
