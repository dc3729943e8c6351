using System;

namespace Qualetro {
  /// <summary>
  /// A value under a string key, as a serialized list entry.
  /// </summary>
  [Serializable]
  public class StringKeyValuePair<T> {
    public string key;
    public T value;
  }
}
