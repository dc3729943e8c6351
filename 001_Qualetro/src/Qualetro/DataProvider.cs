using System;
using System.Collections.Generic;

namespace Qualetro {
  /// <summary>
  /// One bound value, kept through SafeData under its key, so a restart reads it back; until it is
  /// first set it reads its default. A set that changes the value raises onValueChanged once.
  /// </summary>
  public class DataProvider<T> : IDataProvider<T> {
    private const SafeData.SyncMode SYNC_MODE = SafeData.SyncMode.Encrypt;

    private readonly string key;
    private readonly T defaultValue;
    private readonly Func<string, T, SafeData.SyncMode, T> read;
    private readonly Action<string, T, SafeData.SyncMode> write;

    public event DataContext.ValueChangedDelegate onValueChanged;

    public DataProvider(string key, Func<string, T, SafeData.SyncMode, T> read, Action<string, T, SafeData.SyncMode> write, T defaultValue) {
      this.key = key;
      this.defaultValue = defaultValue;
      this.read = read;
      this.write = write;
    }

    public T Value {
      get { return read(key, defaultValue, SYNC_MODE); }
    }

    object IDataProvider.Value {
      get { return Value; }
    }

    public void SetValue(T value) {
      if (EqualityComparer<T>.Default.Equals(Value, value)) {
        return;
      }
      write(key, value, SYNC_MODE);
      if (onValueChanged != null) {
        onValueChanged(this);
      }
    }

    void IDataProvider.SetValue(object value) {
      SetValue(value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T)));
    }
  }
}
