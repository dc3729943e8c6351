/*
 * Lazily creates one shared T for each closed generic type through Activator.CreateInstance, which
 * also accepts a nonpublic constructor, and uses double-checked locking so creation happens once.
 */
using System;

namespace Qualetro {
  public class SingletonClass<T> where T : class {
    private static readonly object syncRoot = new Object();
    protected static T _instance;
    public static T Instance {
      get {
        if (_instance == null) {
          lock (syncRoot) {
            if (_instance == null) {
              _instance = (T)Activator.CreateInstance(typeof(T), true);
            }
          }
        }
        return _instance;
      }
    }

    static SingletonClass() {
    }
  }
}
