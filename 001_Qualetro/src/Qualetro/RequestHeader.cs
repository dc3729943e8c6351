using System;

namespace Qualetro {
  /// <summary>
  /// Serializable name and value pair for one request header.
  /// </summary>
  [global::Il2CppDummyDll.Token(Token = "0x2000186")]
  [Serializable]
  public struct RequestHeader {
    [global::Il2CppDummyDll.Token(Token = "0x4000B5D")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x0")]
    public string key;

    [global::Il2CppDummyDll.Token(Token = "0x4000B5E")]
    [global::Il2CppDummyDll.FieldOffset(Offset = "0x8")]
    public string value;
  }
}
