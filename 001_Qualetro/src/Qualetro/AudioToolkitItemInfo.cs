using System;

namespace Qualetro {
  /// <summary>
  /// Identifies one audio item by category name and item id.
  /// </summary>
  [global::Il2CppDummyDll.Token(Token = "0x200011E")]
  [Serializable]
  public sealed class AudioToolkitItemInfo {
    [global::Il2CppDummyDll.Token(Token = "0x4000A36")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x10")]
    public string categoryName;

    [global::Il2CppDummyDll.Token(Token = "0x4000A37")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x18")]
    public string itemId;

    /// <summary>
    /// Defaults to false, so an item counts as non-music unless set.
    /// </summary>
    [global::Il2CppDummyDll.Token(Token = "0x4000A38")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x20")]
    public bool isMusic;
  }
}
