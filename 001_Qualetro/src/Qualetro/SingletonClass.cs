using System;

namespace Qualetro {
  public class SingletonClass<T> where T : class {
    private static readonly object syncRoot = new Object();
    protected static T _instance;
    public static T instance {
      get {
        return default;
      }
    }

    static SingletonClass() {
    }
  }
}
