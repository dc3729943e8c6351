using System;
using System.Numerics;
using UnityEngine;

namespace Qualetro {
  /// <typeparam name="T"></typeparam>
  public abstract class SingletonSO<T> : ScriptableObject where T : ScriptableObject {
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

    static SingletonSO() {
    }
  }
}
