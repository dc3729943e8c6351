/*
 * Lazily supplies one shared ScriptableObject of type T: the first Instance read loads a Resources
 * asset named after the type and, when none exists, creates a fresh in-memory instance, with
 * double-checked locking around creation.
 */
using System;
using System.Numerics;
using UnityEngine;

namespace Qualetro {
  /// <typeparam name="T"></typeparam>
  public abstract class SingletonSO<T> : ScriptableObject where T : ScriptableObject {
    private static readonly object syncRoot = new System.Object();
    protected static T _instance;

    public static T Instance {
      get {
        if (_instance == null) {
          lock (syncRoot) {
            if (_instance == null) {
              _instance = Resources.Load<T>(typeof(T).Name);
              if (_instance == null) {
                _instance = CreateInstance<T>();
              }
            }
          }
        }
        return _instance;
      }
    }

    /// <summary>
    /// Checks the cached field without loading or creating anything.
    /// </summary>
    public static bool IsExistInstance() {
      return _instance != null;
    }

    static SingletonSO() {
    }
  }
}
